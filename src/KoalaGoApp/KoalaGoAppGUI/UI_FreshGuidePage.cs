/*
 * Wraps the FreshGuidePage item as a component. After the base class builds the layout, it binds
 * the first controller and two buttons by their child positions.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_FreshGuidePage : GComponent
    {
        public const string URL = "ui://nbkfkx56d7kbjit";
        
        public Controller m_FreshGuide;
        
        public GButton m_ChangeButton0;
        
        public GButton m_ChangeButton1;
        
        public static UI_FreshGuidePage CreateInstance()
        {
            return ((UI_FreshGuidePage)(UIPackage.CreateObject("KoalaGoAppGUI", "FreshGuidePage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_FreshGuide = this.GetControllerAt(0);
            // Children 0 to 8 stay unbound. The buttons must stay at positions 9 and 10 in the
            // layout, or these casts pick up the wrong objects or throw.
            this.m_ChangeButton0 = ((GButton)(this.GetChildAt(9)));
            this.m_ChangeButton1 = ((GButton)(this.GetChildAt(10)));
        }
    }
}
