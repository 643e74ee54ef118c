/*
 * Binds the RedBagInfoList component. A single UI_RedBagListItem at child 1 sits beside a list at
 * child 2, followed by a button, a text field and a close button at children 3 to 5.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_RedBagInfoList : GComponent
    {
        public const string URL = "ui://nbkfkx56psdvjgc";

        public UI_RedBagListItem m_LastItem;
        public GList m_RedBagList;
        public GButton m_PlusFloor;
        public GTextField m_FloorSum;
        public GButton m_ButtonInfoCardClose;

        public static UI_RedBagInfoList CreateInstance()
        {
            return (UI_RedBagInfoList)UIPackage.CreateObject("KoalaGoAppGUI", "RedBagInfoList");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Casting child 1 to UI_RedBagListItem requires that type to be registered as the
            // nested item's extension.
            m_LastItem = (UI_RedBagListItem)GetChildAt(1);
            m_RedBagList = (GList)GetChildAt(2);
            m_PlusFloor = (GButton)GetChildAt(3);
            m_FloorSum = (GTextField)GetChildAt(4);
            m_ButtonInfoCardClose = (GButton)GetChildAt(5);
        }
    }
}
