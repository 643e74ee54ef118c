/*
 * Binds the TipLvUp popup item: once the base has built it, ConstructFromXML stores children 2 to
 * 4 and transition 0 by position.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The level-up popup: the new level and its exploring distance.
    /// </summary>
    public class UI_TipLvUp : GComponent
    {
        public const string URL = "ui://nbkfkx56n3h1df";
        
        public GTextField m_Level;
        
        public GTextField m_Distance;
        
        public GButton m_CloseButton;
        
        public Transition m_LvUpAnime;
        
        public static UI_TipLvUp CreateInstance()
        {
            return ((UI_TipLvUp)(UIPackage.CreateObject("KoalaGoAppGUI", "TipLvUp")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 and 1 are not bound. If a child is added before the level text, every
            // index here shifts by one and the casts fail or bind the wrong objects.
            this.m_Level = ((GTextField)(this.GetChildAt(2)));
            this.m_Distance = ((GTextField)(this.GetChildAt(3)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(4)));
            this.m_LvUpAnime = this.GetTransitionAt(0);
        }
    }
}
