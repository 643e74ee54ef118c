/*
 * Binds the NewsListItem component of the KoalaGoAppGUI package to typed fields. CreateInstance
 * builds the component from the package. ConstructFromXML then takes the first controller and
 * children 1 to 4 by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_NewsListItem : GComponent
    {
        public const string URL = "ui://nbkfkx56mcgg9y";

        public Controller m_button;
        public GTextField m_title;
        public GTextField m_date;
        public GTextField m_description;
        public GLabel m_avatar;
        public static UI_NewsListItem CreateInstance()
        {
            return (UI_NewsListItem)UIPackage.CreateObject("KoalaGoAppGUI", "NewsListItem");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            // Child 0 has no field. Each cast throws if the child at that index has a different
            // type.
            m_title = (GTextField)GetChildAt(1);
            m_date = (GTextField)GetChildAt(2);
            m_description = (GTextField)GetChildAt(3);
            m_avatar = (GLabel)GetChildAt(4);
        }
    }
}
