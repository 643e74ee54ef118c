/*
 * Binds a button-based list item that nests a UI_PropImage at child 1. That cast holds only when
 * UI_PropImage is registered as the extension for the nested item; otherwise it throws while this
 * item is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_PropDetailsItem : GButton
    {
        public const string URL = "ui://nbkfkx56sko8jie";

        public UI_PropImage m_PropImage;
        public GTextField m_Name;
        public GTextField m_Des;
        public GGroup m_PropItem;

        public static UI_PropDetailsItem CreateInstance()
        {
            return (UI_PropDetailsItem)UIPackage.CreateObject("KoalaGoAppGUI", "PropDetailsItem");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_PropImage = (UI_PropImage)GetChildAt(1);
            m_Name = (GTextField)GetChildAt(2);
            m_Des = (GTextField)GetChildAt(3);
            m_PropItem = (GGroup)GetChildAt(4);
        }
    }
}
