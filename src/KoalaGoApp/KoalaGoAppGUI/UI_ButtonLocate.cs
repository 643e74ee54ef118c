/*
 * A GButton subclass that adds controller 0 and the GImage at child 2 to the base button's
 * behaviour.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_ButtonLocate : GButton
	{
		public const string URL = "ui://nbkfkx56u4j61i";
		
		public Controller m_WeiZhiZhuangTai;
		public GImage m_Compass;
		
		public UI_ButtonLocate()
		{
		}
		
		public static UI_ButtonLocate CreateInstance()
		{
			return (UI_ButtonLocate)UIPackage.CreateObject("KoalaGoAppGUI", "ButtonLocate");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_WeiZhiZhuangTai = GetControllerAt(0);
			// Children 0 and 1 are not bound here. Moving the image in the package would break
			// this cast.
			m_Compass = (GImage)GetChildAt(2);
		}
	}
}
