/*
 * A GLabel subclass for the CashListItem item, binding controller 0 and four text fields by child
 * index after the base label has set itself up.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_CashListItem : GLabel
	{
		public const string URL = "ui://nbkfkx56ov7p4u";
		
		/// <summary>
		/// Despite its name this is a Controller, not a button. It is index 0 in the controller
		/// list, which is apart from the child indices.
		/// </summary>
		public Controller m_button;
		public GTextField m_LabelCash;
		public GTextField m_LabelTime;
		public GTextField m_LabelBalance;
		public GTextField m_cashLabel;
		
		public UI_CashListItem()
		{
		}
		
		public static UI_CashListItem CreateInstance()
		{
			return (UI_CashListItem)UIPackage.CreateObject("KoalaGoAppGUI", "CashListItem");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_button = GetControllerAt(0);
			m_LabelCash = (GTextField)GetChildAt(1);
			m_LabelTime = (GTextField)GetChildAt(2);
			m_LabelBalance = (GTextField)GetChildAt(3);
			// Index 4 has no field, and m_cashLabel and m_LabelCash are two separate children.
			m_cashLabel = (GTextField)GetChildAt(5);
		}
	}
}
