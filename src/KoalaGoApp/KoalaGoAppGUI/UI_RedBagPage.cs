/*
 * Binds the FairyGUI component RedBagPage to typed fields. CreateInstance builds it from the
 * package, and ConstructFromXML stores twelve children and one controller in fields, so pages
 * reach its labels, input and buttons directly.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The opened red envelope in AR mode, with the keyword entry and the fetch button.
    /// </summary>
    public class UI_RedBagPage : GComponent
    {
        public const string URL = "ui://nbkfkx56sewc1u";
        
        public GLabel m_Avatar;
        
        public GTextField m_SourceLabel;
        
        public GTextField m_MoneyLabel;
        
        public GTextField m_KouLingTiShi;
        
        public GTextField m_PwdLabel;
        
        public GTextInput m_PwdInput;
        
        public GButton m_PwdButton;
        
        public GGroup m_PwdGroup;
        
        public GButton m_ButtonGetRedBag;
        
        public GButton m_BagButton;
        
        public GTextField m_ErrorLabel;
        
        public GButton m_RedBagCloseButton;
        
        public Controller m_ZhuangTai;
        
        public static UI_RedBagPage CreateInstance()
        {
            // The cast throws InvalidCastException unless the package creates this item as
            // UI_RedBagPage.
            return ((UI_RedBagPage)(UIPackage.CreateObject("KoalaGoAppGUI", "RedBagPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // The base call has to run first, because it builds the child list that GetChildAt
            // indexes into.
            base.ConstructFromXML(xml);
            // The fields take children 1 to 12 in editor order, and child 0 stays unbound.
            // Reordering children in the editor silently rebinds fields or makes a cast fail.
            this.m_Avatar = ((GLabel)(this.GetChildAt(1)));
            this.m_SourceLabel = ((GTextField)(this.GetChildAt(2)));
            this.m_MoneyLabel = ((GTextField)(this.GetChildAt(3)));
            this.m_KouLingTiShi = ((GTextField)(this.GetChildAt(4)));
            this.m_PwdLabel = ((GTextField)(this.GetChildAt(5)));
            this.m_PwdInput = ((GTextInput)(this.GetChildAt(6)));
            this.m_PwdButton = ((GButton)(this.GetChildAt(7)));
            // The group is bound like any other child, by its position in the list.
            this.m_PwdGroup = ((GGroup)(this.GetChildAt(8)));
            this.m_ButtonGetRedBag = ((GButton)(this.GetChildAt(9)));
            this.m_BagButton = ((GButton)(this.GetChildAt(10)));
            this.m_ErrorLabel = ((GTextField)(this.GetChildAt(11)));
            this.m_RedBagCloseButton = ((GButton)(this.GetChildAt(12)));
            // The controller is taken by index 0, so adding a controller before it in the editor
            // changes which one this field holds.
            this.m_ZhuangTai = this.GetControllerAt(0);
        }
    }
}
