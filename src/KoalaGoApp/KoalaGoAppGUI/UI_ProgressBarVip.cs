/*
 * Extends FairyGUI's progress bar with one extra image at child 1. The image is bound after the
 * base class has set up the bar's own parts from XML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace KoalaGoApp.KoalaGoAppGUI
{
    public class UI_ProgressBarVip : GProgressBar
    {
        public const string URL = "ui://nbkfkx56dipkac";

        public GImage m_barNext;

        public static UI_ProgressBarVip CreateInstance()
        {
            return (UI_ProgressBarVip)UIPackage.CreateObject("KoalaGoAppGUI", "ProgressBarVip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_barNext = (GImage)GetChildAt(1);
        }
    }
}
