/*
 * Binds the FairyGUI component RegPage to typed fields. ConstructFromXML runs while CreateInstance
 * builds the component, and stores six children in fields.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The registration panel of the start page: the WeChat avatar and nickname, and the phone
    /// and code inputs with their buttons.
    /// </summary>
    public class UI_RegPage : GComponent
    {
        public const string URL = "ui://nbkfkx56hlgx21";
        
        public GLabel m_Avatar;
        
        public GTextField m_NicknameLabel;
        
        public GButton m_HuoQuDuanXin;
        
        public GButton m_ButtonOk;
        
        public GTextInput m_ShouJiHaoMa;
        
        public GTextInput m_YanZhengMa;
        
        public static UI_RegPage CreateInstance()
        {
            return ((UI_RegPage)(UIPackage.CreateObject("KoalaGoAppGUI", "RegPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            // Children are fetched after the base call has created them, by positions 1 to 6 in
            // editor order. Child 0 stays unbound, and reordering children breaks the casts or
            // swaps fields.
            base.ConstructFromXML(xml);
            this.m_Avatar = ((GLabel)(this.GetChildAt(1)));
            this.m_NicknameLabel = ((GTextField)(this.GetChildAt(2)));
            this.m_HuoQuDuanXin = ((GButton)(this.GetChildAt(3)));
            this.m_ButtonOk = ((GButton)(this.GetChildAt(4)));
            this.m_ShouJiHaoMa = ((GTextInput)(this.GetChildAt(5)));
            this.m_YanZhengMa = ((GTextInput)(this.GetChildAt(6)));
        }
    }
}
