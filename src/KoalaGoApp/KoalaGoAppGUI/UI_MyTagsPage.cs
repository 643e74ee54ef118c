/*
 * Wraps the MyTagsPage item as a page with one controller, a tag list and three buttons, all bound
 * by position after the base layout is built.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MyTagsPage : GComponent
    {
        public const string URL = "ui://nbkfkx56t35oan";
        
        public Controller m_JieMian;
        
        public GList m_TagList;
        
        public GButton m_ButtonOk;
        
        public GButton m_HuanYiPi;
        
        public GButton m_ButtonBack;
        
        public static UI_MyTagsPage CreateInstance()
        {
            return ((UI_MyTagsPage)(UIPackage.CreateObject("KoalaGoAppGUI", "MyTagsPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_JieMian = this.GetControllerAt(0);
            // Children 0, 1 and 5 stay unbound, so the list is third, the first two buttons follow
            // directly and the back button sits after the gap at 5.
            this.m_TagList = ((GList)(this.GetChildAt(2)));
            this.m_ButtonOk = ((GButton)(this.GetChildAt(3)));
            this.m_HuanYiPi = ((GButton)(this.GetChildAt(4)));
            this.m_ButtonBack = ((GButton)(this.GetChildAt(6)));
        }
    }
}
