namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// Shown after a red envelope was fetched; the label holds the amount in yuan.
    /// </summary>
    public class UI_RedBagSuccessPage : GComponent
    {
        public const string URL = "ui://nbkfkx56oxt8at";
        
        public GTextField m_MoneyLabel;
        
        public GButton m_CloseButton;
        
        public static UI_RedBagSuccessPage CreateInstance()
        {
            return ((UI_RedBagSuccessPage)(UIPackage.CreateObject("KoalaGoAppGUI", "RedBagSuccessPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_MoneyLabel = ((GTextField)(this.GetChildAt(1)));
            this.m_CloseButton = ((GButton)(this.GetChildAt(2)));
        }
    }
}
