/*
 * Binds the TipPage item: ConstructFromXML keeps child 0 as m_TipBar and transition 0 as
 * m_ShowTip.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A short tip bar; ShowTip fades it in and out.
    /// </summary>
    public class UI_TipPage : GComponent
    {
        public const string URL = "ui://nbkfkx56spn7ca";
        
        public GButton m_TipBar;
        
        public Transition m_ShowTip;
        
        public static UI_TipPage CreateInstance()
        {
            return ((UI_TipPage)(UIPackage.CreateObject("KoalaGoAppGUI", "TipPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Unlike most pages here, the bar is child 0 itself, so it must stay the first child
            // and be a button for this cast to hold.
            this.m_TipBar = ((GButton)(this.GetChildAt(0)));
            this.m_ShowTip = this.GetTransitionAt(0);
        }
    }
}
