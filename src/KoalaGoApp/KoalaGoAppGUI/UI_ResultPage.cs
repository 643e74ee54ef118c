/*
 * Binds the FairyGUI component ResultPage so that its label and close button can be reached as
 * fields.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The result of a cash withdrawal.
    /// </summary>
    public class UI_ResultPage : GComponent
    {
        public const string URL = "ui://nbkfkx56ov7p4v";
        
        public GTextField m_DescLabel;
        
        public GButton m_CloseButton;
        
        public static UI_ResultPage CreateInstance()
        {
            return ((UI_ResultPage)(UIPackage.CreateObject("KoalaGoAppGUI", "ResultPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // Children 1 and 2 are taken by position once the base call has built them, and child
            // 0 stays unbound.
            base.ConstructFromXML(xml);
            this.m_DescLabel = ((GTextField)(this.GetChildAt(1)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(2)));
        }
    }
}
