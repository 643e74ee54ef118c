/*
 * Wraps the LocationPage item as a page. It binds two coordinate inputs with their groups, two
 * check-box buttons, a search input with its group, a search button, a confirm button, a result
 * list and a back button. Children 0 to 2, 5 and 10 stay unbound, and every later index counts
 * them.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_LocationPage : GComponent
    {
        public const string URL = "ui://nbkfkx56ukbwjfw";
        
        public GTextInput m_LoInput;
        
        public GGroup m_JingDu;
        
        public GTextInput m_LaInput;
        
        public GGroup m_WeiDu;
        
        public GButton m_BaiduLocationCheckBox;
        
        public GButton m_GPSLocationCheckBox;
        
        public GTextInput m_SearchInput;
        
        public GGroup m_SouSuo;
        
        public GButton m_SouSuo_2;
        
        public GButton m_QueDing;
        
        public GList m_LocationList;
        
        public GButton m_BackButton;
        
        public static UI_LocationPage CreateInstance()
        {
            return ((UI_LocationPage)(UIPackage.CreateObject("KoalaGoAppGUI", "LocationPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Each input is paired with the group right after it: 3 with 4, 6 with 7 and 11 with
            // 12.
            this.m_LoInput = ((GTextInput)(this.GetChildAt(3)));
            this.m_JingDu = ((GGroup)(this.GetChildAt(4)));
            this.m_LaInput = ((GTextInput)(this.GetChildAt(6)));
            this.m_WeiDu = ((GGroup)(this.GetChildAt(7)));
            // Both check boxes are bound as plain GButton. Their selected state is read through
            // GButton members.
            this.m_BaiduLocationCheckBox = ((GButton)(this.GetChildAt(8)));
            this.m_GPSLocationCheckBox = ((GButton)(this.GetChildAt(9)));
            this.m_SearchInput = ((GTextInput)(this.GetChildAt(11)));
            this.m_SouSuo = ((GGroup)(this.GetChildAt(12)));
            // m_SouSuo_2 is a button at child 13 and is a separate object from the group m_SouSuo
            // at child 12.
            this.m_SouSuo_2 = ((GButton)(this.GetChildAt(13)));
            this.m_QueDing = ((GButton)(this.GetChildAt(14)));
            // The result list at child 15 is the only GList on this page.
            this.m_LocationList = ((GList)(this.GetChildAt(15)));
            this.m_BackButton = ((GButton)(this.GetChildAt(16)));
        }
    }
}
