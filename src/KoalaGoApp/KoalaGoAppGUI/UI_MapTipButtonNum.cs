/*
 * Wraps the MapTipButtonNum item, nested at child 4 of UI_MapTipButton, binding its own
 * controller, a title text at index 2 and a group at index 3.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MapTipButtonNum : GComponent
    {
        public const string URL = "ui://nbkfkx5610sqjfu";
        
        public Controller m_button;
        
        public GTextField m_title;
        
        public GGroup m_TipNum;
        
        public static UI_MapTipButtonNum CreateInstance()
        {
            return ((UI_MapTipButtonNum)(UIPackage.CreateObject("KoalaGoAppGUI", "MapTipButtonNum")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_title = ((GTextField)(this.GetChildAt(2)));
            // This group field shares its name with the UI_MapTipButton field that holds this
            // whole component.
            this.m_TipNum = ((GGroup)(this.GetChildAt(3)));
        }
    }
}
