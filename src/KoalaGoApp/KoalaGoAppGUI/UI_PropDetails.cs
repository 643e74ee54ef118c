/*
 * Typed binding for the PropDetails component. After the base class builds the children, it takes
 * the first controller, then a back button, a list and a text field by child index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_PropDetails : GComponent
    {
        public const string URL = "ui://nbkfkx56q7y7jht";

        public Controller m_ZhuangTai;
        public GButton m_ButtonPropDetailsBack;
        public GList m_DetailsItemList;
        public GTextField m_pageNum;

        public static UI_PropDetails CreateInstance()
        {
            return (UI_PropDetails)UIPackage.CreateObject("KoalaGoAppGUI", "PropDetails");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ZhuangTai = GetControllerAt(0);
            m_ButtonPropDetailsBack = (GButton)GetChildAt(1);
            // Child 2 has no field. Moving it in the package would shift both bindings below it.
            m_DetailsItemList = (GList)GetChildAt(3);
            m_pageNum = (GTextField)GetChildAt(4);
        }
    }
}
