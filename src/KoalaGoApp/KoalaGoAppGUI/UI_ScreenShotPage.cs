/*
 * Binds the FairyGUI component ScreenShotPage to fields for its photo, its close button and its
 * first transition.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// Shows a screenshot with its share buttons; SuoXiao shrinks the photo in.
    /// </summary>
    public class UI_ScreenShotPage : GComponent
    {
        public const string URL = "ui://nbkfkx56k8kl41";
        
        public UI_CaptureComponent m_Photo;
        
        public GButton m_CloseButton;
        
        public Transition m_SuoXiao;
        
        public static UI_ScreenShotPage CreateInstance()
        {
            return ((UI_ScreenShotPage)(UIPackage.CreateObject("KoalaGoAppGUI", "ScreenShotPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 1 must be built as UI_CaptureComponent, or this cast throws. Children are
            // bound by editor order, and child 0 is skipped.
            this.m_Photo = ((UI_CaptureComponent)(this.GetChildAt(1)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(2)));
            // The transition is taken by index 0, not by name.
            this.m_SuoXiao = this.GetTransitionAt(0);
        }
    }
}
