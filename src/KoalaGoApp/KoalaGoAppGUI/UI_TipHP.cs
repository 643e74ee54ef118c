/*
 * Binds the TipHP item: ConstructFromXML keeps child 2 as the close button and transition 0 as
 * m_HpAnime.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// Tells that stamina has run out.
    /// </summary>
    public class UI_TipHP : GComponent
    {
        public const string URL = "ui://nbkfkx56n3h1du";
        
        public GButton m_CloseButton;
        
        public Transition m_HpAnime;
        
        public static UI_TipHP CreateInstance()
        {
            return ((UI_TipHP)(UIPackage.CreateObject("KoalaGoAppGUI", "TipHP")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 and 1 are not bound. The close button must stay at position 2 for the
            // cast to hold.
            this.m_CloseButton = ((GButton)(this.GetChildAt(2)));
            this.m_HpAnime = this.GetTransitionAt(0);
        }
    }
}
