/*
 * Subclasses GButton for the GO package item, so it keeps button click behaviour. It also binds
 * one controller, a nested button and one transition from the built layout.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_GO : GButton
    {
        public const string URL = "ui://nbkfkx56kzp1c0";
        
        public Controller m_YunXing;
        
        public GButton m_ButtonRedBag;
        
        public Transition m_ShiJingDong;
        
        public static UI_GO CreateInstance()
        {
            return ((UI_GO)(UIPackage.CreateObject("KoalaGoAppGUI", "GO")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // The base call builds the button and its children. Every GetControllerAt, GetChildAt
            // and GetTransitionAt lookup below depends on it running first.
            base.ConstructFromXML(xml);
            this.m_YunXing = this.GetControllerAt(0);
            this.m_ButtonRedBag = ((GButton)(this.GetChildAt(0)));
            this.m_ShiJingDong = this.GetTransitionAt(0);
        }
    }
}
