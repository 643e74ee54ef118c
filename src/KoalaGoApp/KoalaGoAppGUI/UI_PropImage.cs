/*
 * Wraps the PropImage component and exposes its loader at child 2, while children 0 and 1 stay
 * unbound. UI_PropDetailsItem nests this type.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_PropImage : GComponent
    {
        public const string URL = "ui://nbkfkx56q7y7jhs";

        public GLoader m_Image;

        public static UI_PropImage CreateInstance()
        {
            return (UI_PropImage)UIPackage.CreateObject("KoalaGoAppGUI", "PropImage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Image = (GLoader)GetChildAt(2);
        }
    }
}
