/*
 * Wraps the MyPhoneInfoEditorPage item as a page for entering two text values, with a button to
 * request a code and back and save buttons. CreateInstance builds it from the package, and
 * ConstructFromXML binds everything once the base class has built the children.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The controller is named m_c1. Inputs and buttons occupy indexes 6 to 10, after six unbound
    /// children.
    /// </summary>
    public class UI_MyPhoneInfoEditorPage : GComponent
    {
        public const string URL = "ui://nbkfkx56fbanbx";
        
        public Controller m_c1;
        
        public GTextInput m_ShouJiHaoMa;
        
        public GTextInput m_YanZhengMa;
        
        public GButton m_HuoQuDuanXin;
        
        public GButton m_BackButton;
        
        public GButton m_SaveButton;
        
        public static UI_MyPhoneInfoEditorPage CreateInstance()
        {
            // The explicit cast throws InvalidCastException if the package returns an object of
            // another class.
            return ((UI_MyPhoneInfoEditorPage)(UIPackage.CreateObject("KoalaGoAppGUI", "MyPhoneInfoEditorPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // This call must run before any lookup below, since it creates the children,
            // controllers and transitions they read.
            base.ConstructFromXML(xml);
            this.m_c1 = this.GetControllerAt(0);
            // The two text inputs sit at 6 and 7, ahead of the three buttons at 8 to 10.
            // Reordering them in the layout breaks these casts.
            this.m_ShouJiHaoMa = ((GTextInput)(this.GetChildAt(6)));
            this.m_YanZhengMa = ((GTextInput)(this.GetChildAt(7)));
            this.m_HuoQuDuanXin = ((GButton)(this.GetChildAt(8)));
            this.m_BackButton = ((GButton)(this.GetChildAt(9)));
            this.m_SaveButton = ((GButton)(this.GetChildAt(10)));
        }
    }
}
