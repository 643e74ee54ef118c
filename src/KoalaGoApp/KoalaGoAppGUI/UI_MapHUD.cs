/*
 * Wraps the MapHUD item, the main map overlay that UI_GameHUD holds as its child 0.
 * ConstructFromXML first lets the base class build every child, then binds text fields, buttons,
 * groups, a list, a wave effect, two custom components and one transition by their positions.
 * Since each lookup is by index, any change to the layout's child order must be matched here line
 * by line. The casts throw on a type mismatch, so the custom child classes must be the ones built
 * at their slots.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// Binds 32 named children across indexes 0 to 49. Every gap is an unbound child that still
    /// counts toward the indexes after it.
    /// </summary>
    public class UI_MapHUD : GComponent
    {
        public const string URL = "ui://nbkfkx56u4j61e";
        
        public GComponent m_MapDanmakuZone;
        
        public UI_WaveEffect m_GoWave;
        
        public GList m_AvatarList;
        
        public GTextField m_PeopleCountLabel;
        
        public GTextField m_Location;
        
        public GTextField m_DistanceLabel;
        
        public GTextField m_desc;
        
        public GButton m_sharebt;
        
        public GButton m_TipCloseFu;
        
        public GGroup m_FaXianBaoZangFenXiangTiShi;
        
        public GTextField m_descmai;
        
        public GButton m_sharebtmai;
        
        public GButton m_TipCloseMai;
        
        public GGroup m_MaiLeHongBaoFenXiangTiShi;
        
        public GButton m_AdShow;
        
        public GButton m_ButtonRedBag;
        
        public GTextField m_LingDao;
        
        public GTextField m_MyMoney;
        
        public GButton m_MoneyButton;
        
        public GTextField m_CuoGuo;
        
        public GTextField m_MissingMoney;
        
        public GButton m_MissButton;
        
        public UI_AdvancedButtonAvatar m_MyAvatar;
        
        public GTextField m_NameLabel;
        
        public GTextField m_DengJi;
        
        public GTextField m_TiLi;
        
        public GButton m_ButtonBury;
        
        public GButton m_ButtonList;
        
        public GButton m_EmptyAvatarButton;
        
        public GButton m_ButtonComments;
        
        public GButton m_ButtonSpace;
        
        public UI_ButtonLocate m_ButtonLocate;
        
        public Transition m_XiaoShi;
        
        public static UI_MapHUD CreateInstance()
        {
            return ((UI_MapHUD)(UIPackage.CreateObject("KoalaGoAppGUI", "MapHUD")));
        }
        
        /// <summary>
        /// The base call must come first, because until it runs the component has no children,
        /// controllers or transitions to look up.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is bound only as a plain GComponent, so just the general container members
            // are reachable through m_MapDanmakuZone.
            this.m_MapDanmakuZone = ((GComponent)(this.GetChildAt(0)));
            // Child 1 must be built as UI_WaveEffect, or this cast throws.
            this.m_GoWave = ((UI_WaveEffect)(this.GetChildAt(1)));
            this.m_AvatarList = ((GList)(this.GetChildAt(2)));
            this.m_PeopleCountLabel = ((GTextField)(this.GetChildAt(3)));
            this.m_Location = ((GTextField)(this.GetChildAt(4)));
            this.m_DistanceLabel = ((GTextField)(this.GetChildAt(5)));
            // Indexes 8, 10, 11 and 12 form one block of text, button, button and group, with
            // child 9 unbound between the text and the first button.
            this.m_desc = ((GTextField)(this.GetChildAt(8)));
            this.m_sharebt = ((GButton)(this.GetChildAt(10)));
            this.m_TipCloseFu = ((GButton)(this.GetChildAt(11)));
            this.m_FaXianBaoZangFenXiangTiShi = ((GGroup)(this.GetChildAt(12)));
            // Indexes 15, 17, 18 and 19 repeat the same pattern as 8 to 12, with child 16 unbound.
            this.m_descmai = ((GTextField)(this.GetChildAt(15)));
            this.m_sharebtmai = ((GButton)(this.GetChildAt(17)));
            this.m_TipCloseMai = ((GButton)(this.GetChildAt(18)));
            this.m_MaiLeHongBaoFenXiangTiShi = ((GGroup)(this.GetChildAt(19)));
            this.m_AdShow = ((GButton)(this.GetChildAt(20)));
            this.m_ButtonRedBag = ((GButton)(this.GetChildAt(21)));
            this.m_LingDao = ((GTextField)(this.GetChildAt(23)));
            this.m_MyMoney = ((GTextField)(this.GetChildAt(24)));
            this.m_MoneyButton = ((GButton)(this.GetChildAt(26)));
            this.m_CuoGuo = ((GTextField)(this.GetChildAt(28)));
            this.m_MissingMoney = ((GTextField)(this.GetChildAt(29)));
            this.m_MissButton = ((GButton)(this.GetChildAt(31)));
            // Child 32 must be built as UI_AdvancedButtonAvatar, or the cast throws.
            this.m_MyAvatar = ((UI_AdvancedButtonAvatar)(this.GetChildAt(32)));
            this.m_NameLabel = ((GTextField)(this.GetChildAt(33)));
            this.m_DengJi = ((GTextField)(this.GetChildAt(35)));
            this.m_TiLi = ((GTextField)(this.GetChildAt(36)));
            // From here the gaps widen: 37, 38, 40, 43 and 45 to 47 stay unbound between the
            // remaining buttons.
            this.m_ButtonBury = ((GButton)(this.GetChildAt(39)));
            this.m_ButtonList = ((GButton)(this.GetChildAt(41)));
            this.m_EmptyAvatarButton = ((GButton)(this.GetChildAt(42)));
            this.m_ButtonComments = ((GButton)(this.GetChildAt(44)));
            this.m_ButtonSpace = ((GButton)(this.GetChildAt(48)));
            // The last bound child, at 49, must be built as UI_ButtonLocate, or the cast throws.
            this.m_ButtonLocate = ((UI_ButtonLocate)(this.GetChildAt(49)));
            // m_XiaoShi is the only transition bound, at index 0.
            this.m_XiaoShi = this.GetTransitionAt(0);
        }
    }
}
