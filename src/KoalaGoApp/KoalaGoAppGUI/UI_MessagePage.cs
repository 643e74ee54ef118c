/*
 * Wraps the MessagePage item as a page with a GList of tags, a title text and three buttons. Child
 * 0 stays unbound, and the rest are bound in order from index 1 to 5.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MessagePage : GComponent
    {
        public const string URL = "ui://nbkfkx56k8kl3y";
        
        public GList m_TagList;
        
        public GTextField m_TitleLabel;
        
        public GButton m_SaveButton;
        
        public GButton m_WriteButton;
        
        public GButton m_CloseButton;
        
        public static UI_MessagePage CreateInstance()
        {
            return ((UI_MessagePage)(UIPackage.CreateObject("KoalaGoAppGUI", "MessagePage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Every bound child is consecutive from 1 to 5, so inserting a child anywhere before
            // index 5 shifts every later binding.
            this.m_TagList = ((GList)(this.GetChildAt(1)));
            this.m_TitleLabel = ((GTextField)(this.GetChildAt(2)));
            this.m_SaveButton = ((GButton)(this.GetChildAt(3)));
            this.m_WriteButton = ((GButton)(this.GetChildAt(4)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(5)));
        }
    }
}
