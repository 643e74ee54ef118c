/*
 * Wraps the BuryRedBagPage component, reading one controller, three text inputs, buttons, groups
 * and a nested UI_MyTagsPage by child index after the base class builds the tree. The nested
 * page's cast works only if the binder has registered UI_MyTagsPage. The sparse indices must
 * follow the package's child order.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_BuryRedBagPage : GComponent
	{
		public const string URL = "ui://nbkfkx56doh09v";
		
		public Controller m_JieMian;
		public UI_MyTagsPage m_TagPage;
		public GButton m_RedBagCloseButton;
		/// <summary>
		/// The three GTextInput fields only expose the input boxes. Nothing here parses the typed
		/// values or checks their range.
		/// </summary>
		public GTextInput m_GeShu;
		public GTextInput m_ZongE;
		public GGroup m_FaHongBao;
		public GTextInput m_KouLing;
		public GLabel m_Avatar;
		public GTextField m_TitleLabel;
		public GButton m_BuryButton;
		public GButton m_SelectBox;
		public GGroup m_SelectBar;
		
		public UI_BuryRedBagPage()
		{
		}
		
		public static UI_BuryRedBagPage CreateInstance()
		{
			return (UI_BuryRedBagPage)UIPackage.CreateObject("KoalaGoAppGUI", "BuryRedBagPage");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_JieMian = GetControllerAt(0);
			m_TagPage = (UI_MyTagsPage)GetChildAt(1);
			m_RedBagCloseButton = (GButton)GetChildAt(5);
			m_GeShu = (GTextInput)GetChildAt(12);
			m_ZongE = (GTextInput)GetChildAt(13);
			m_FaHongBao = (GGroup)GetChildAt(14);
			m_KouLing = (GTextInput)GetChildAt(16);
			m_Avatar = (GLabel)GetChildAt(20);
			m_TitleLabel = (GTextField)GetChildAt(21);
			m_BuryButton = (GButton)GetChildAt(23);
			m_SelectBox = (GButton)GetChildAt(24);
			m_SelectBar = (GGroup)GetChildAt(27);
		}
	}
}
