/*
 * Wraps the AdvancedButtonAvatar component and exposes its child at index 1 as a GLabel. UI_AR_HUD
 * reaches it through its typed m_MyAvatar field, which needs this class registered.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_AdvancedButtonAvatar : GComponent
	{
		public const string URL = "ui://nbkfkx56lt3i2q";
		
		public GLabel m_AvatarButton;
		
		public UI_AdvancedButtonAvatar()
		{
		}
		
		public static UI_AdvancedButtonAvatar CreateInstance()
		{
			return (UI_AdvancedButtonAvatar)UIPackage.CreateObject("KoalaGoAppGUI", "AdvancedButtonAvatar");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_AvatarButton = (GLabel)GetChildAt(1);
		}
	}
}
