/*
 * Button-based list item that binds its first controller and the children at indices 5, 7, 8 and 9
 * after the base class has built them. UI_RedBagInfoList holds one instance directly as
 * m_LastItem.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_RedBagListItem : GButton
    {
        public const string URL = "ui://nbkfkx56ion7jg7";

        public Controller m_LouCengLieBiao;
        public GLabel m_avatar;
        public GRichTextField m_DingTitle;
        public GTextField m_floorNum;
        public GTextField m_name;

        public static UI_RedBagListItem CreateInstance()
        {
            return (UI_RedBagListItem)UIPackage.CreateObject("KoalaGoAppGUI", "RedBagListItem");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both the controller and the children exist only after the base call above.
            m_LouCengLieBiao = GetControllerAt(0);
            m_avatar = (GLabel)GetChildAt(5);
            m_DingTitle = (GRichTextField)GetChildAt(7);
            m_floorNum = (GTextField)GetChildAt(8);
            m_name = (GTextField)GetChildAt(9);
        }
    }
}
