/*
 * Subclasses GButton for the MyTagListItem item, so each tag is clickable, and binds its
 * background image at child 0 as m_bg.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MyTagListItem : GButton
    {
        public const string URL = "ui://nbkfkx56t35oap";
        
        public GImage m_bg;
        
        public static UI_MyTagListItem CreateInstance()
        {
            return ((UI_MyTagListItem)(UIPackage.CreateObject("KoalaGoAppGUI", "MyTagListItem")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_bg = ((GImage)(this.GetChildAt(0)));
        }
    }
}
