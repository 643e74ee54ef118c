/*
 * Binds the FairyGUI component RedBagInfoCard to typed fields. CreateInstance asks the package for
 * it, and while it is built ConstructFromXML picks each child by position into a field, so callers
 * use the fields and never search for children by name.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The info card of a map point: who hid it, distance, description, tags, and the close, fetch
    /// and share buttons.
    /// </summary>
    public class UI_RedBagInfoCard : GComponent
    {
        public const string URL = "ui://nbkfkx56pzpi2a";
        
        public GLabel m_Avatar;
        
        public GTextField m_NameLabel;
        
        public GTextField m_LevelLabel;
        
        public GTextField m_distance;
        
        public GRichTextField m_DescLabel;
        
        public GList m_TagList;
        
        public GTextField m_CommentsLabel;
        
        public GButton m_ButtonInfoCardClose;
        
        public GButton m_ButtonRedBagClose;
        
        public GButton m_ButtonRedBagGet;
        
        public GButton m_ButtonRedBagGet_2;
        
        public Controller m_LeiXing;
        
        public static UI_RedBagInfoCard CreateInstance()
        {
            // The cast works only when the package builds this item as UI_RedBagInfoCard; for any
            // other class it throws InvalidCastException.
            return ((UI_RedBagInfoCard)(UIPackage.CreateObject("KoalaGoAppGUI", "RedBagInfoCard")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // The base call must come first, because it creates the children that the lookups
            // below read.
            base.ConstructFromXML(xml);
            // Child 0 is never bound. Each index follows the child order in the editor, so moving
            // a child there hands a field the wrong object or makes its cast throw.
            this.m_Avatar = ((GLabel)(this.GetChildAt(1)));
            this.m_NameLabel = ((GTextField)(this.GetChildAt(2)));
            this.m_LevelLabel = ((GTextField)(this.GetChildAt(3)));
            this.m_distance = ((GTextField)(this.GetChildAt(4)));
            this.m_DescLabel = ((GRichTextField)(this.GetChildAt(5)));
            this.m_TagList = ((GList)(this.GetChildAt(6)));
            this.m_CommentsLabel = ((GTextField)(this.GetChildAt(7)));
            this.m_ButtonInfoCardClose = ((GButton)(this.GetChildAt(8)));
            this.m_ButtonRedBagClose = ((GButton)(this.GetChildAt(9)));
            this.m_ButtonRedBagGet = ((GButton)(this.GetChildAt(10)));
            this.m_ButtonRedBagGet_2 = ((GButton)(this.GetChildAt(11)));
            // Only the component's first controller is bound, and by position rather than by name.
            this.m_LeiXing = this.GetControllerAt(0);
        }
    }
}
