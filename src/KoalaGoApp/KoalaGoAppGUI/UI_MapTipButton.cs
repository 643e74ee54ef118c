/*
 * Wraps the MapTipButton item as a component with one controller, a sum text, a nested
 * UI_MapTipButtonNum, a floor description, two groups and one transition. Everything is bound by
 * position after the base class builds the layout.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MapTipButton : GComponent
    {
        public const string URL = "ui://nbkfkx56lih9b6";
        
        public Controller m_button;
        
        public GTextField m_SumNum;
        
        public UI_MapTipButtonNum m_TipNum;
        
        public GTextField m_DescFloor;
        
        public GGroup m_LouCengXinXi;
        
        public GGroup m_TuBiao;
        
        public Transition m_FuDong;
        
        public static UI_MapTipButton CreateInstance()
        {
            return ((UI_MapTipButton)(UIPackage.CreateObject("KoalaGoAppGUI", "MapTipButton")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            // Children 0 to 2, 5 and 6 stay unbound, so the sum text is the fourth child.
            this.m_SumNum = ((GTextField)(this.GetChildAt(3)));
            // Child 4 must be built as UI_MapTipButtonNum, which has its own controller also named
            // m_button, separate from the one on this component.
            this.m_TipNum = ((UI_MapTipButtonNum)(this.GetChildAt(4)));
            this.m_DescFloor = ((GTextField)(this.GetChildAt(7)));
            // The two groups sit at 8 and 9, right after the floor description at 7.
            this.m_LouCengXinXi = ((GGroup)(this.GetChildAt(8)));
            this.m_TuBiao = ((GGroup)(this.GetChildAt(9)));
            this.m_FuDong = this.GetTransitionAt(0);
        }
    }
}
