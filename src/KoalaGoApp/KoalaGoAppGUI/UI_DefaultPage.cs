/*
 * Wraps the DefaultPage item, which has no bound children. It exposes controller 0 and transitions
 * 0 to 3 by position once the base class has built them.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_DefaultPage : GComponent
	{
		public const string URL = "ui://nbkfkx56bheq3d";
		
		public Controller m_YunXing;
		public Transition m_Start;
		public Transition m_Select;
		public Transition m_Complete;
		public Transition m_Map;
		
		public UI_DefaultPage()
		{
		}
		
		public static UI_DefaultPage CreateInstance()
		{
			return (UI_DefaultPage)UIPackage.CreateObject("KoalaGoAppGUI", "DefaultPage");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_YunXing = GetControllerAt(0);
			// The four transition fields depend on the package's transition order. Reordering them
			// there swaps which field plays which animation, with no error raised.
			m_Start = GetTransitionAt(0);
			m_Select = GetTransitionAt(1);
			m_Complete = GetTransitionAt(2);
			m_Map = GetTransitionAt(3);
		}
	}
}
