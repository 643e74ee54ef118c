/*
 * Wraps the AdLoader component, binding a close button, a button holding the ad picture and the
 * flashing transition after the base class builds the children.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_AdLoader : GComponent
	{
		public const string URL = "ui://nbkfkx56c1cbej";
		
		public GButton m_CloseButton;
		public GButton m_AdShowPic;
		public Transition m_flashing;
		
		public UI_AdLoader()
		{
		}
		
		public static UI_AdLoader CreateInstance()
		{
			return (UI_AdLoader)UIPackage.CreateObject("KoalaGoAppGUI", "AdLoader");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Child 0 has no field, so binding starts at index 1.
			m_CloseButton = (GButton)GetChildAt(1);
			m_AdShowPic = (GButton)GetChildAt(2);
			m_flashing = GetTransitionAt(0);
		}
	}
}
