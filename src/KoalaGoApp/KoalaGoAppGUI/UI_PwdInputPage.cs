/*
 * Typed binding for the PwdInputPage component. It takes six text fields at children 9 to 14, a
 * nested UI_NumKeyboard at 15 and a back button at 16, all by index once the base class has built
 * the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_PwdInputPage : GComponent
    {
        public const string URL = "ui://nbkfkx56ov7p50";

        public Controller m_ZhuangTai;
        public GTextField m_pwdInput0;
        public GTextField m_pwdInput1;
        public GTextField m_pwdInput2;
        public GTextField m_pwdInput3;
        public GTextField m_pwdInput4;
        public GTextField m_pwdInput5;
        /// <summary>
        /// Because this field is typed as UI_NumKeyboard, its keys are reachable through fields
        /// such as m_PwdKeyboard.m_Num0. This works only if that type is the registered extension;
        /// otherwise the cast at child 15 throws.
        /// </summary>
        public UI_NumKeyboard m_PwdKeyboard;
        public GButton m_backButton;

        public static UI_PwdInputPage CreateInstance()
        {
            return (UI_PwdInputPage)UIPackage.CreateObject("KoalaGoAppGUI", "PwdInputPage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ZhuangTai = GetControllerAt(0);
            m_pwdInput0 = (GTextField)GetChildAt(9);
            m_pwdInput1 = (GTextField)GetChildAt(10);
            m_pwdInput2 = (GTextField)GetChildAt(11);
            m_pwdInput3 = (GTextField)GetChildAt(12);
            m_pwdInput4 = (GTextField)GetChildAt(13);
            m_pwdInput5 = (GTextField)GetChildAt(14);
            m_PwdKeyboard = (UI_NumKeyboard)GetChildAt(15);
            m_backButton = (GButton)GetChildAt(16);
        }
    }
}
