/*
 * Typed binding for the RedBagHistoryPage component. After the base class has built the children
 * from XML, it takes the list at child 2 and the back button at child 4.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_RedBagHistoryPage : GComponent
    {
        public const string URL = "ui://nbkfkx56doh08k";

        public GList m_HistoryList;
        public GButton m_BackButton;

        public static UI_RedBagHistoryPage CreateInstance()
        {
            return (UI_RedBagHistoryPage)UIPackage.CreateObject("KoalaGoAppGUI", "RedBagHistoryPage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_HistoryList = (GList)GetChildAt(2);
            m_BackButton = (GButton)GetChildAt(4);
        }
    }
}
