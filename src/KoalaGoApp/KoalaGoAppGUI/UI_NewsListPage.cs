/*
 * Typed binding for the NewsListPage component. Once the base class has built the children from
 * XML, the list is taken at child 2 and the back button at child 4.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_NewsListPage : GComponent
    {
        public const string URL = "ui://nbkfkx56mcgg9x";

        public GList m_NewsList;
        public GButton m_BackButton;

        public static UI_NewsListPage CreateInstance()
        {
            return (UI_NewsListPage)UIPackage.CreateObject("KoalaGoAppGUI", "NewsListPage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_NewsList = (GList)GetChildAt(2);
            m_BackButton = (GButton)GetChildAt(4);
        }
    }
}
