/*
 * Wraps the LoadingPage item as a page of three children bound in order: a background image, a
 * UI_Loading spinner and a button named m_ProtectTouch.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_LoadingPage : GComponent
    {
        public const string URL = "ui://nbkfkx56i3qbbw";
        
        public GImage m_bg;
        
        public UI_Loading m_LoadingCircle;
        
        public GButton m_ProtectTouch;
        
        public static UI_LoadingPage CreateInstance()
        {
            return ((UI_LoadingPage)(UIPackage.CreateObject("KoalaGoAppGUI", "LoadingPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_bg = ((GImage)(this.GetChildAt(0)));
            // Child 1 must be built as UI_Loading so that its m_Loading transition is already
            // bound when this page is shown.
            this.m_LoadingCircle = ((UI_Loading)(this.GetChildAt(1)));
            this.m_ProtectTouch = ((GButton)(this.GetChildAt(2)));
        }
    }
}
