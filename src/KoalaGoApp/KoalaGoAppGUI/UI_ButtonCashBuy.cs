/*
 * Extends GButton, so the base class keeps the button's own behaviour, and this class only adds
 * two text fields read from children 4 and 5.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_ButtonCashBuy : GButton
	{
		public const string URL = "ui://nbkfkx56mcgga5";
		
		public GTextField m_PriceLabel;
		public GTextField m_CashLabel;
		
		public UI_ButtonCashBuy()
		{
		}
		
		public static UI_ButtonCashBuy CreateInstance()
		{
			return (UI_ButtonCashBuy)UIPackage.CreateObject("KoalaGoAppGUI", "ButtonCashBuy");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children 0 to 3 get no field here. Inserting a child before index 4 in the package
			// would shift both lookups.
			m_PriceLabel = (GTextField)GetChildAt(4);
			m_CashLabel = (GTextField)GetChildAt(5);
		}
	}
}
