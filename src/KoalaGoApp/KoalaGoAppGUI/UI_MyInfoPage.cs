/*
 * Wraps the MyInfoPage item as a profile page. Its avatar and four info entries are bound as
 * buttons, so they can take clicks, next to a tag list, an add item and a back button. Many
 * unbound children come between them, and each index counts those gaps.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MyInfoPage : GComponent
    {
        public const string URL = "ui://nbkfkx56fbz48j";
        
        public GButton m_Avatar;
        
        public GButton m_NameLabel;
        
        public GButton m_PhoneLabel;
        
        public GButton m_BriefLabel;
        
        public GButton m_JobLabel;
        
        public GList m_TagList;
        
        public UI_TagListItemAdd m_ItemAdd;
        
        public GButton m_BackButton;
        
        public static UI_MyInfoPage CreateInstance()
        {
            return ((UI_MyInfoPage)(UIPackage.CreateObject("KoalaGoAppGUI", "MyInfoPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Avatar = ((GButton)(this.GetChildAt(8)));
            // The name, phone, brief and job entries are typed as GButton, not text fields, so
            // their text is reached through the button's members.
            this.m_NameLabel = ((GButton)(this.GetChildAt(9)));
            this.m_PhoneLabel = ((GButton)(this.GetChildAt(10)));
            this.m_BriefLabel = ((GButton)(this.GetChildAt(17)));
            this.m_JobLabel = ((GButton)(this.GetChildAt(20)));
            // The tag list at 24 is followed directly by the add item at 25, which must be built
            // as UI_TagListItemAdd, or the cast throws.
            this.m_TagList = ((GList)(this.GetChildAt(24)));
            this.m_ItemAdd = ((UI_TagListItemAdd)(this.GetChildAt(25)));
            this.m_BackButton = ((GButton)(this.GetChildAt(26)));
        }
    }
}
