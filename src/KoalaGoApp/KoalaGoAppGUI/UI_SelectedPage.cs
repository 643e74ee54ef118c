/*
 * Typed binding for the SelectedPage component. After the base class builds the children, it reads
 * a close button, a text field and a logout button at children 2 to 4.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_SelectedPage : GComponent
    {
        public const string URL = "ui://nbkfkx56tz8ejg9";

        public GButton m_CloseButton;
        public GTextField m_DescLabel;
        public GButton m_LogoutButton;

        public static UI_SelectedPage CreateInstance()
        {
            return (UI_SelectedPage)UIPackage.CreateObject("KoalaGoAppGUI", "SelectedPage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_CloseButton = (GButton)GetChildAt(2);
            m_DescLabel = (GTextField)GetChildAt(3);
            m_LogoutButton = (GButton)GetChildAt(4);
        }
    }
}
