/*
 * Wraps the CashListPage item, binding a money label, a GList and two buttons by child index after
 * the base class builds them.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_CashListPage : GComponent
	{
		public const string URL = "ui://nbkfkx56ov7p4t";
		
		public GTextField m_MoneyLabel;
		public GList m_HistoryList;
		public GButton m_TakeButton;
		public GButton m_BackButton;
		
		public UI_CashListPage()
		{
		}
		
		public static UI_CashListPage CreateInstance()
		{
			return (UI_CashListPage)UIPackage.CreateObject("KoalaGoAppGUI", "CashListPage");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_MoneyLabel = (GTextField)GetChildAt(2);
			// Only the list itself is bound. Nothing in this class fills or clears its items.
			m_HistoryList = (GList)GetChildAt(3);
			m_TakeButton = (GButton)GetChildAt(5);
			m_BackButton = (GButton)GetChildAt(8);
		}
	}
}
