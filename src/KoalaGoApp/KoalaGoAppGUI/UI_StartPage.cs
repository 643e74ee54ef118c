/*
 * Binds the StartPage item of the KoalaGoAppGUI package to typed fields. CreateInstance asks
 * UIPackage for it. ConstructFromXML first lets the base build every child, then stores children 1
 * to 21, controller 0 and transitions 1 and 3 by position. The UI_Loading, UI_WaveEffect and
 * UI_RegPage casts need those children to be created as these classes, or the cast throws.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The start page: sign-in, character creation (gender and nickname) and the debug switches.
    /// </summary>
    public class UI_StartPage : GComponent
    {
        public const string URL = "ui://nbkfkx56pjonp";
        
        public UI_Loading m_Loading;
        
        public UI_WaveEffect m_FemaleWaveEffect;
        
        public UI_WaveEffect m_MaleWaveEffect;
        
        public GButton m_FemaleButton;
        
        public GButton m_MaleButton;
        
        public UI_RegPage m_RegPage;
        
        public GButton m_OkButton;
        
        public GButton m_StartButton;
        
        public GButton m_PhoneLogin;
        
        public GButton m_DebugSwitch;
        
        public GButton m_DebugCheckBox;
        
        public GButton m_OfficeLocationCheckBox;
        
        public GButton m_OfficeLocationCheckBox_2;
        
        public GButton m_RandomRedBagCheckBox;
        
        public GButton m_ServerCheckBox;
        
        public GButton m_DebugPanelCheckBox;
        
        public GGroup m_DebugCheckBoxes;
        
        public GTextInput m_ID1Input;
        
        public GTextInput m_ID2Input;
        
        public GGroup m_ID;
        
        public GTextField m_DebugLog;
        
        public Controller m_YunXing;
        
        public Transition m_Select;
        
        public Transition m_Map;
        
        public static UI_StartPage CreateInstance()
        {
            return ((UI_StartPage)(UIPackage.CreateObject("KoalaGoAppGUI", "StartPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // The base call must come first: it creates the children, controllers and transitions
            // that the GetChildAt, GetControllerAt and GetTransitionAt calls below read.
            base.ConstructFromXML(xml);
            // Child 0 is not bound. Each position must match the order in the package: inserting a
            // child shifts every later index, so a cast throws or a field points at the wrong
            // child.
            this.m_Loading = ((UI_Loading)(this.GetChildAt(1)));
            this.m_FemaleWaveEffect = ((UI_WaveEffect)(this.GetChildAt(2)));
            this.m_MaleWaveEffect = ((UI_WaveEffect)(this.GetChildAt(3)));
            this.m_FemaleButton = ((GButton)(this.GetChildAt(4)));
            this.m_MaleButton = ((GButton)(this.GetChildAt(5)));
            this.m_RegPage = ((UI_RegPage)(this.GetChildAt(6)));
            this.m_OkButton = ((GButton)(this.GetChildAt(7)));
            this.m_StartButton = ((GButton)(this.GetChildAt(8)));
            this.m_PhoneLogin = ((GButton)(this.GetChildAt(9)));
            this.m_DebugSwitch = ((GButton)(this.GetChildAt(10)));
            this.m_DebugCheckBox = ((GButton)(this.GetChildAt(11)));
            this.m_OfficeLocationCheckBox = ((GButton)(this.GetChildAt(12)));
            this.m_OfficeLocationCheckBox_2 = ((GButton)(this.GetChildAt(13)));
            this.m_RandomRedBagCheckBox = ((GButton)(this.GetChildAt(14)));
            this.m_ServerCheckBox = ((GButton)(this.GetChildAt(15)));
            this.m_DebugPanelCheckBox = ((GButton)(this.GetChildAt(16)));
            // Groups take a child slot of their own: the checkbox group sits at 17, after its
            // checkboxes, and the ID group at 20, after its two inputs.
            this.m_DebugCheckBoxes = ((GGroup)(this.GetChildAt(17)));
            this.m_ID1Input = ((GTextInput)(this.GetChildAt(18)));
            this.m_ID2Input = ((GTextInput)(this.GetChildAt(19)));
            this.m_ID = ((GGroup)(this.GetChildAt(20)));
            this.m_DebugLog = ((GTextField)(this.GetChildAt(21)));
            this.m_YunXing = this.GetControllerAt(0);
            // Transitions 0 and 2 are not bound, so only the ones at 1 and 3 can be reached
            // through fields.
            this.m_Select = this.GetTransitionAt(1);
            this.m_Map = this.GetTransitionAt(3);
        }
    }
}
