/*
 * Wraps the CommentsPost item, binding children 3 to 6 in order: a close button, a result label, a
 * text input and a post button.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_CommentsPost : GComponent
	{
		public const string URL = "ui://nbkfkx56tss6jgo";
		
		public GButton m_CloseButton;
		public GTextField m_ResultLabel;
		public GTextInput m_DescLabel;
		public GButton m_ButtonPost;
		
		public UI_CommentsPost()
		{
		}
		
		public static UI_CommentsPost CreateInstance()
		{
			return (UI_CommentsPost)UIPackage.CreateObject("KoalaGoAppGUI", "CommentsPost");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children 0 to 2 get no field, so the first bound index is 3 and the rest follow
			// without gaps.
			m_CloseButton = (GButton)GetChildAt(3);
			m_ResultLabel = (GTextField)GetChildAt(4);
			m_DescLabel = (GTextInput)GetChildAt(5);
			m_ButtonPost = (GButton)GetChildAt(6);
		}
	}
}
