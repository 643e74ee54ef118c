/*
 * Binds the SettingPage item of the KoalaGoAppGUI package to typed fields: CreateInstance asks
 * UIPackage for it, and ConstructFromXML, which runs while it is built, stores children 1 to 5 by
 * position.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The settings page: payment password, sign-out and version.
    /// </summary>
    public class UI_SettingPage : GComponent
    {
        public const string URL = "ui://nbkfkx56gtwk52";
        
        public GButton m_BackButton;
        
        public GButton m_PwdButton;
        
        public GButton m_LogoutButton;
        
        public GTextField m_VersionLabel;
        
        public GTextField m_BuildLabel;
        
        public static UI_SettingPage CreateInstance()
        {
            return ((UI_SettingPage)(UIPackage.CreateObject("KoalaGoAppGUI", "SettingPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound. Moving children in the package shifts these positions, and the
            // casts then fail or bind the wrong object.
            this.m_BackButton = ((GButton)(this.GetChildAt(1)));
            this.m_PwdButton = ((GButton)(this.GetChildAt(2)));
            this.m_LogoutButton = ((GButton)(this.GetChildAt(3)));
            this.m_VersionLabel = ((GTextField)(this.GetChildAt(4)));
            this.m_BuildLabel = ((GTextField)(this.GetChildAt(5)));
        }
    }
}
