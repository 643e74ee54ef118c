/*
 * Typed binding for the ProfilePage component. After the base class builds the children from XML,
 * ConstructFromXML takes 26 of them by index into public fields; the skipped indices are children
 * with no field. Five buttons are each followed, two indices later, by a group. For example,
 * m_rechargeButton is at 24 and m_ChongZhi at 26, and m_settingButton is at 36 and m_SheZhi at 38.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_ProfilePage : GComponent
    {
        public const string URL = "ui://nbkfkx56ov7p4g";

        public GImage m_bg;
        public GGraph m_RoleTexture;
        public GGraph m_TouchLayer;
        public GTextField m_MoneyLabel;
        public GButton m_TakeButton;
        public GLabel m_Avatar;
        public GTextField m_NicknameLabel;
        public GTextField m_IdLabel;
        public GTextField m_DengJi;
        public GTextField m_JingYan;
        public GTextField m_TiLi;
        public GGroup m_JiBenXinXi;
        public GRichTextField m_DescLabel;
        public GList m_TagList;
        public GButton m_MyInfoButton;
        public GButton m_rechargeButton;
        public GGroup m_ChongZhi;
        public GButton m_historyButton;
        public GGroup m_MaiXia;
        public GButton m_bagButton;
        public GGroup m_BeiBao;
        public GButton m_vipButton;
        public GGroup m_TeQuan;
        public GButton m_settingButton;
        public GGroup m_SheZhi;
        public GButton m_BackButton;

        public static UI_ProfilePage CreateInstance()
        {
            return (UI_ProfilePage)UIPackage.CreateObject("KoalaGoAppGUI", "ProfilePage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices are positional. Inserting or reordering children in the package shifts every
            // binding after that point, and the casts then throw or bind the wrong child.
            m_bg = (GImage)GetChildAt(0);
            m_RoleTexture = (GGraph)GetChildAt(5);
            m_TouchLayer = (GGraph)GetChildAt(6);
            m_MoneyLabel = (GTextField)GetChildAt(9);
            m_TakeButton = (GButton)GetChildAt(10);
            m_Avatar = (GLabel)GetChildAt(12);
            m_NicknameLabel = (GTextField)GetChildAt(13);
            m_IdLabel = (GTextField)GetChildAt(14);
            m_DengJi = (GTextField)GetChildAt(16);
            m_JingYan = (GTextField)GetChildAt(17);
            m_TiLi = (GTextField)GetChildAt(18);
            m_JiBenXinXi = (GGroup)GetChildAt(19);
            m_DescLabel = (GRichTextField)GetChildAt(21);
            m_TagList = (GList)GetChildAt(22);
            m_MyInfoButton = (GButton)GetChildAt(23);
            m_rechargeButton = (GButton)GetChildAt(24);
            m_ChongZhi = (GGroup)GetChildAt(26);
            m_historyButton = (GButton)GetChildAt(27);
            m_MaiXia = (GGroup)GetChildAt(29);
            m_bagButton = (GButton)GetChildAt(30);
            m_BeiBao = (GGroup)GetChildAt(32);
            m_vipButton = (GButton)GetChildAt(33);
            m_TeQuan = (GGroup)GetChildAt(35);
            m_settingButton = (GButton)GetChildAt(36);
            m_SheZhi = (GGroup)GetChildAt(38);
            m_BackButton = (GButton)GetChildAt(39);
        }
    }
}
