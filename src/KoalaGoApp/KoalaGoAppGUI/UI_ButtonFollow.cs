using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	/// <summary>
	/// Button whose controller 0 holds the follow state.
	/// </summary>
	public class UI_ButtonFollow : GButton
	{
		public const string URL = "ui://nbkfkx56o26mew";
		
		public Controller m_Follow;
		
		public UI_ButtonFollow()
		{
		}
		
		public static UI_ButtonFollow CreateInstance()
		{
			return (UI_ButtonFollow)UIPackage.CreateObject("KoalaGoAppGUI", "ButtonFollow");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The title and icon are the base button's own children, so only the controller is bound.
			m_Follow = GetControllerAt(0);
		}
	}
}
