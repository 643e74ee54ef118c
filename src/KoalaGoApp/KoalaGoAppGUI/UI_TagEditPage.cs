/*
 * Binds the TagEditPage item to typed fields: ConstructFromXML lets the base build the children,
 * then stores children 1 to 4 by position and leaves child 0 unbound.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// Adds tags to the profile: pick several from the list or write one.
    /// </summary>
    public class UI_TagEditPage : GComponent
    {
        public const string URL = "ui://nbkfkx56y93ac8";
        
        public GList m_TagList;
        
        public GButton m_WriteButton;
        
        public GButton m_SaveButton;
        
        public GButton m_CloseButton;
        
        public static UI_TagEditPage CreateInstance()
        {
            return ((UI_TagEditPage)(UIPackage.CreateObject("KoalaGoAppGUI", "TagEditPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // These fields stay null until ConstructFromXML has run. A child moved in the package
            // shifts these positions and breaks the casts.
            this.m_TagList = ((GList)(this.GetChildAt(1)));
            this.m_WriteButton = ((GButton)(this.GetChildAt(2)));
            this.m_SaveButton = ((GButton)(this.GetChildAt(3)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(4)));
        }
    }
}
