/*
 * Wraps the GetPropPage item as a panel with one controller, a close button, a UI_PropImage and
 * several text fields, all bound by index once the base layout is built. Many children in between
 * are left unbound, so the numbers track the full child order, not only the named ones.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_GetPropPage : GComponent
    {
        public const string URL = "ui://nbkfkx56rzbyjhr";
        
        public Controller m_LeiXing;
        
        public GButton m_ButtonPropPageClose;
        
        public UI_PropImage m_PropImage;
        
        public GTextField m_money;
        
        public GLabel m_Avatar;
        
        public GTextField m_StoreName;
        
        public GTextField m_DesName;
        
        public GTextField m_Integral;
        
        public GTextField m_EXP;
        
        public static UI_GetPropPage CreateInstance()
        {
            return ((UI_GetPropPage)(UIPackage.CreateObject("KoalaGoAppGUI", "GetPropPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_LeiXing = this.GetControllerAt(0);
            // Indexes run up to 21, so the layout must have at least 22 children. Adding or
            // removing any child before an index shifts the children the later lookups reach.
            this.m_ButtonPropPageClose = ((GButton)(this.GetChildAt(5)));
            // Child 8 has to be built as UI_PropImage. A plain component at that slot makes the
            // cast throw.
            this.m_PropImage = ((UI_PropImage)(this.GetChildAt(8)));
            this.m_money = ((GTextField)(this.GetChildAt(11)));
            // The avatar is bound as a GLabel, not a GButton, so only label members are reachable
            // through this field.
            this.m_Avatar = ((GLabel)(this.GetChildAt(13)));
            this.m_StoreName = ((GTextField)(this.GetChildAt(15)));
            this.m_DesName = ((GTextField)(this.GetChildAt(16)));
            this.m_Integral = ((GTextField)(this.GetChildAt(20)));
            this.m_EXP = ((GTextField)(this.GetChildAt(21)));
        }
    }
}
