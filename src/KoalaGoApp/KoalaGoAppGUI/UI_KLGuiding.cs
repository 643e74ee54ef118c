/*
 * Wraps the KLGuiding item as a component and binds its first controller to m_FangXiang. Callers
 * switch the component's visual states through that controller's pages.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_KLGuiding : GComponent
    {
        public const string URL = "ui://nbkfkx56o1smdx";
        
        public Controller m_FangXiang;
        
        public static UI_KLGuiding CreateInstance()
        {
            return ((UI_KLGuiding)(UIPackage.CreateObject("KoalaGoAppGUI", "KLGuiding")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_FangXiang = this.GetControllerAt(0);
        }
    }
}
