/*
 * Wraps the NewUserRedBag item as a popup with a money text, a close button, a description text, a
 * second button and one transition.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_NewUserRedBag : GComponent
    {
        public const string URL = "ui://nbkfkx56r588c6";
        
        public GTextField m_MoneyLabel;
        
        public GButton m_CloseButton;
        
        public GTextField m_DescLabel;
        
        public GButton m_BuryRedBag;
        
        public Transition m_shaking;
        
        public static UI_NewUserRedBag CreateInstance()
        {
            return ((UI_NewUserRedBag)(UIPackage.CreateObject("KoalaGoAppGUI", "NewUserRedBag")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 to 2 stay unbound. The four bound children run consecutively from 3 to 6,
            // alternating text and button.
            this.m_MoneyLabel = ((GTextField)(this.GetChildAt(3)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(4)));
            this.m_DescLabel = ((GTextField)(this.GetChildAt(5)));
            this.m_BuryRedBag = ((GButton)(this.GetChildAt(6)));
            // m_shaking is the only transition bound, at index 0.
            this.m_shaking = this.GetTransitionAt(0);
        }
    }
}
