/*
 * Wraps the GameHUD item as a component holding one controller, the map HUD at child 0 and five
 * transitions. Callers create it through CreateInstance, which reads the item from the loaded
 * KoalaGoAppGUI package and casts the result.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_GameHUD : GComponent
    {
        public const string URL = "ui://nbkfkx56ihvz1k";
        
        public Controller m_JieMian;
        
        public UI_MapHUD m_MapHud;
        
        public Transition m_DiTu;
        
        public Transition m_AR;
        
        public Transition m_HongBao;
        
        public Transition m_HongBaoFanHui;
        
        public Transition m_ZhuCe;
        
        public static UI_GameHUD CreateInstance()
        {
            // The explicit cast throws InvalidCastException if the package returns an object that
            // is not a UI_GameHUD.
            return ((UI_GameHUD)(UIPackage.CreateObject("KoalaGoAppGUI", "GameHUD")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_JieMian = this.GetControllerAt(0);
            // Child 0 must have been built as UI_MapHUD, whose own ConstructFromXML binds its 32
            // fields, or this cast throws.
            this.m_MapHud = ((UI_MapHUD)(this.GetChildAt(0)));
            // The five transitions are taken by position 0 to 4. Reordering the layout's
            // transition list silently swaps which field plays which animation.
            this.m_DiTu = this.GetTransitionAt(0);
            this.m_AR = this.GetTransitionAt(1);
            this.m_HongBao = this.GetTransitionAt(2);
            this.m_HongBaoFanHui = this.GetTransitionAt(3);
            this.m_ZhuCe = this.GetTransitionAt(4);
        }
    }
}
