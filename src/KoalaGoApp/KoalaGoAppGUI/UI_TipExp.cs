/*
 * Binds the TipExp popup item: once the base has built it, ConstructFromXML stores children 1 to
 * 3, controller 0 and transition 0 by position.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The daily sign-in popup: days signed and experience gained.
    /// </summary>
    public class UI_TipExp : GComponent
    {
        public const string URL = "ui://nbkfkx56n3h1dg";
        
        public GTextField m_Days;
        
        public GTextField m_Exp;
        
        public GButton m_CloseButton;
        
        public Controller m_ZhuangTai;
        
        public Transition m_ExpAnime;
        
        public static UI_TipExp CreateInstance()
        {
            return ((UI_TipExp)(UIPackage.CreateObject("KoalaGoAppGUI", "TipExp")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Days = ((GTextField)(this.GetChildAt(1)));
            this.m_Exp = ((GTextField)(this.GetChildAt(2)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(3)));
            // Controllers and transitions each have their own list, so index 0 in each is the
            // first controller or the first transition. This is separate from child 0, which is
            // not bound.
            this.m_ZhuangTai = this.GetControllerAt(0);
            this.m_ExpAnime = this.GetTransitionAt(0);
        }
    }
}
