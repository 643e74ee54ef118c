/*
 * Subclasses GButton for the MapDanmakuComponent item, so each instance is clickable. It binds two
 * text fields and two transitions from the layout.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MapDanmakuComponent : GButton
    {
        public const string URL = "ui://nbkfkx56o1smdz";
        
        public GTextField m_NiCheng;
        
        public GTextField m_MiaoShu;
        
        public Transition m_JinRu;
        
        public Transition m_TuiChu;
        
        public static UI_MapDanmakuComponent CreateInstance()
        {
            return ((UI_MapDanmakuComponent)(UIPackage.CreateObject("KoalaGoAppGUI", "MapDanmakuComponent")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is skipped. The two text fields sit at indexes 1 and 2.
            this.m_NiCheng = ((GTextField)(this.GetChildAt(1)));
            this.m_MiaoShu = ((GTextField)(this.GetChildAt(2)));
            // Transition 0 goes to m_JinRu and transition 1 to m_TuiChu. The order of the item's
            // transition list decides which field holds which animation.
            this.m_JinRu = this.GetTransitionAt(0);
            this.m_TuiChu = this.GetTransitionAt(1);
        }
    }
}
