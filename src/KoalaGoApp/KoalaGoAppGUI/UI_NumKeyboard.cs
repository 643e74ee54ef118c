/*
 * Wraps the NumKeyboard component of the KoalaGoAppGUI package in a typed class. CreateInstance
 * casts the object that the package creates. ConstructFromXML reads the first controller and the
 * buttons at child indexes 1 through 12, and leaves child 0 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    /// <summary>
    /// Binding for the "NumKeyboard" component. Its twelve keys are bound in display order.
    /// </summary>
    public class UI_NumKeyboard : GComponent
    {
        public const string URL = "ui://nbkfkx56jnbfcn";

        public Controller m_LeiXing;
        public GButton m_Num1;
        public GButton m_Num2;
        public GButton m_Num3;
        public GButton m_Num4;
        public GButton m_Num5;
        public GButton m_Num6;
        public GButton m_Num7;
        public GButton m_Num8;
        public GButton m_Num9;
        public GButton m_Num0;
        public GButton m_Del;
        public GButton m_Dot;

        /// <summary>
        /// The cast succeeds only if this type is registered with FairyGUI as the extension for the
        /// item named by URL. Otherwise CreateObject returns a plain component and the cast throws.
        /// </summary>
        public static UI_NumKeyboard CreateInstance()
        {
            return (UI_NumKeyboard)UIPackage.CreateObject("KoalaGoAppGUI", "NumKeyboard");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_LeiXing = GetControllerAt(0);
            m_Num1 = (GButton)GetChildAt(1);
            m_Num2 = (GButton)GetChildAt(2);
            m_Num3 = (GButton)GetChildAt(3);
            m_Num4 = (GButton)GetChildAt(4);
            m_Num5 = (GButton)GetChildAt(5);
            m_Num6 = (GButton)GetChildAt(6);
            m_Num7 = (GButton)GetChildAt(7);
            m_Num8 = (GButton)GetChildAt(8);
            m_Num9 = (GButton)GetChildAt(9);
            // Zero comes after nine, at index 10, so a button's index does not match the digit on
            // it.
            m_Num0 = (GButton)GetChildAt(10);
            m_Del = (GButton)GetChildAt(11);
            m_Dot = (GButton)GetChildAt(12);
        }
    }
}
