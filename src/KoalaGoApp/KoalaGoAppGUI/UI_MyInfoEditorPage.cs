/*
 * Wraps the MyInfoEditorPage item as an editor page with one controller, four text inputs and back
 * and save buttons. The controller is read first, then the children by position, after the base
 * class builds the layout.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MyInfoEditorPage : GComponent
    {
        public const string URL = "ui://nbkfkx56egbmbt";
        
        public Controller m_NeiRong;
        
        public GTextInput m_ContentInput0;
        
        public GTextInput m_ContentInput1;
        
        public GTextInput m_ContentInput2;
        
        public GTextInput m_ContentInput3;
        
        public GButton m_BackButton;
        
        public GButton m_SaveButton;
        
        public static UI_MyInfoEditorPage CreateInstance()
        {
            return ((UI_MyInfoEditorPage)(UIPackage.CreateObject("KoalaGoAppGUI", "MyInfoEditorPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Controller 0 is the only controller bound.
            this.m_NeiRong = this.GetControllerAt(0);
            // The four inputs occupy consecutive slots 3 to 6, and children 0 to 2 stay unbound.
            this.m_ContentInput0 = ((GTextInput)(this.GetChildAt(3)));
            this.m_ContentInput1 = ((GTextInput)(this.GetChildAt(4)));
            this.m_ContentInput2 = ((GTextInput)(this.GetChildAt(5)));
            this.m_ContentInput3 = ((GTextInput)(this.GetChildAt(6)));
            // Child 7 is skipped, so the back button is at 8 and save at 9.
            this.m_BackButton = ((GButton)(this.GetChildAt(8)));
            this.m_SaveButton = ((GButton)(this.GetChildAt(9)));
        }
    }
}
