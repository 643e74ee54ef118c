/*
 * Wraps the LoginPage item as a page with a confirm button, phone and key text inputs each paired
 * with a group, and a back button. All are looked up by position after the base class builds the
 * layout.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_LoginPage : GComponent
    {
        public const string URL = "ui://nbkfkx56h70ujfx";
        
        public GButton m_ButtonOk;
        
        public GTextInput m_PhoneInput;
        
        public GGroup m_ShouJi;
        
        public GTextInput m_KeyInput;
        
        public GGroup m_MiMa;
        
        public GButton m_BackButton;
        
        public static UI_LoginPage CreateInstance()
        {
            return ((UI_LoginPage)(UIPackage.CreateObject("KoalaGoAppGUI", "LoginPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0, 1, 3, 4, 7 and 8 stay unbound. Every index here assumes that layout
            // order.
            this.m_ButtonOk = ((GButton)(this.GetChildAt(2)));
            // Each input is followed directly by its group, 5 with 6 and 9 with 10, so the two
            // move together if the layout is reordered.
            this.m_PhoneInput = ((GTextInput)(this.GetChildAt(5)));
            this.m_ShouJi = ((GGroup)(this.GetChildAt(6)));
            this.m_KeyInput = ((GTextInput)(this.GetChildAt(9)));
            this.m_MiMa = ((GGroup)(this.GetChildAt(10)));
            this.m_BackButton = ((GButton)(this.GetChildAt(11)));
        }
    }
}
