/*
 * Binds the TakeCashPage item to typed fields: CreateInstance asks UIPackage for it, and
 * ConstructFromXML stores children 1 to 7 by position after the base has built them.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The withdrawal form: real name and amount, with the fee shown below.
    /// </summary>
    public class UI_TakeCashPage : GComponent
    {
        public const string URL = "ui://nbkfkx56gtwk56";
        
        public GLabel m_avatar;
        
        public GTextField m_AvailableMoney;
        
        public GTextInput m_NameLabel;
        
        public GTextInput m_AmountLabel;
        
        public GTextField m_ShouXuFei;
        
        public GButton m_nextButton;
        
        public GButton m_closeButton;
        
        public static UI_TakeCashPage CreateInstance()
        {
            return ((UI_TakeCashPage)(UIPackage.CreateObject("KoalaGoAppGUI", "TakeCashPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound. The avatar is cast to GLabel and the two inputs to GTextInput,
            // so the children at 1, 3 and 4 must be of those kinds or the cast throws.
            this.m_avatar = ((GLabel)(this.GetChildAt(1)));
            this.m_AvailableMoney = ((GTextField)(this.GetChildAt(2)));
            this.m_NameLabel = ((GTextInput)(this.GetChildAt(3)));
            this.m_AmountLabel = ((GTextInput)(this.GetChildAt(4)));
            this.m_ShouXuFei = ((GTextField)(this.GetChildAt(5)));
            this.m_nextButton = ((GButton)(this.GetChildAt(6)));
            this.m_closeButton = ((GButton)(this.GetChildAt(7)));
        }
    }
}
