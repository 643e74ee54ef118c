/*
 * Binds the AR_Scan component's controller and eight children to typed fields once the base class
 * has built them, skipping child indices that have no field.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_AR_Scan : GComponent
	{
		public const string URL = "ui://nbkfkx56ma4b2s";
		
		public Controller m_YunXing;
		public GButton m_ButtonRedBag;
		/// <summary>
		/// Unlike the like-named GButton field in UI_AR_HUD, this child is a GImage. Code shared
		/// between the two screens cannot treat it as a button.
		/// </summary>
		public GImage m_ButtonText;
		public GButton m_ButtonShare;
		public GButton m_ButtonBack;
		public GButton m_arButtonHelp;
		public GButton m_arButtonClose;
		public GButton m_ButtonSwitchToAR;
		public GTextField m_TitleLabel;
		
		public UI_AR_Scan()
		{
		}
		
		public static UI_AR_Scan CreateInstance()
		{
			return (UI_AR_Scan)UIPackage.CreateObject("KoalaGoAppGUI", "AR_Scan");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_YunXing = GetControllerAt(0);
			m_ButtonRedBag = (GButton)GetChildAt(0);
			m_ButtonText = (GImage)GetChildAt(1);
			m_ButtonShare = (GButton)GetChildAt(2);
			m_ButtonBack = (GButton)GetChildAt(3);
			// Indices 4 and 5, and 9 below, are unbound. Positions must match the package layout,
			// or the casts fail or pick the wrong child.
			m_arButtonHelp = (GButton)GetChildAt(6);
			m_arButtonClose = (GButton)GetChildAt(7);
			m_ButtonSwitchToAR = (GButton)GetChildAt(8);
			m_TitleLabel = (GTextField)GetChildAt(10);
		}
	}
}
