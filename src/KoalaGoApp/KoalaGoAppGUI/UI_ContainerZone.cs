/*
 * A GLabel subclass for the ContainerZone item that exposes its first child, a GGraph, as m_color
 * after the base label has been built.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_ContainerZone : GLabel
	{
		public const string URL = "ui://nbkfkx56spn7cc";
		
		public GGraph m_color;
		
		public UI_ContainerZone()
		{
		}
		
		public static UI_ContainerZone CreateInstance()
		{
			return (UI_ContainerZone)UIPackage.CreateObject("KoalaGoAppGUI", "ContainerZone");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_color = (GGraph)GetChildAt(0);
		}
	}
}
