using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    /// <summary>
    /// Binding for the "RechargePage" component.
    /// </summary>
    public class UI_RechargePage : GComponent
    {
        public const string URL = "ui://nbkfkx56fbz48h";

        public GButton m_BuyButton;
        public GTextField m_MomeyLabel;
        public GList m_RechargeList;
        public GTextField m_ErrorLabel;
        public GButton m_BackButton;

        public static UI_RechargePage CreateInstance()
        {
            return (UI_RechargePage)UIPackage.CreateObject("KoalaGoAppGUI", "RechargePage");
        }

        /// <summary>
        /// Only indices 4 and 8–11 are bound. Children 0–3 and 5–7 have no field.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_BuyButton = (GButton)GetChildAt(4);
            // The field takes its name, "Momey" included, from the child "MomeyLabel" in the package.
            m_MomeyLabel = (GTextField)GetChildAt(8);
            m_RechargeList = (GList)GetChildAt(9);
            m_ErrorLabel = (GTextField)GetChildAt(10);
            // Index 11 is the last bound child.
            m_BackButton = (GButton)GetChildAt(11);
        }
    }
}
