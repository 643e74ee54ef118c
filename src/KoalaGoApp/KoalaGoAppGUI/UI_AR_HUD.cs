/*
 * Wraps the AR_HUD component of the KoalaGoAppGUI package, exposing one controller, one transition
 * and selected children as typed fields. CreateInstance asks the package to build the item.
 * FairyGUI then calls ConstructFromXML, which lets the base class build the child list before the
 * fields are read from it by position. Several children are themselves UI_ classes, so their
 * binder registrations must be in place for the casts to succeed.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_AR_HUD : GComponent
	{
		/// <summary>
		/// This is the key under which KoalaGoAppGUIBinder registers this class. It must match the
		/// package item, or the package will not build this type.
		/// </summary>
		public const string URL = "ui://nbkfkx56ihvz1n";
		
		public Controller m_YunXing;
		public GTextField m_DebugLabel;
		public GComponent m_DanmakuZone;
		public UI_RedBagSuccessPage m_RedBagSuccess;
		public UI_ShottingEffect m_LockFx;
		public UI_DanmakuComponent m_HongBaoXinXi;
		public UI_RedBagPage m_RedBagPage;
		public GTextField m_TitleLabel;
		public GGroup m_KaoLaBiYuE;
		public UI_WaveEffect m_SuoDingXiaoGuo;
		public UI_GO m_GoButton;
		public GGroup m_AnNiuZu;
		public UI_AdvancedButtonAvatar m_MyAvatar;
		public GTextField m_NameLabel;
		public GTextField m_DengJi;
		public GTextField m_TiLi;
		public GGroup m_GeRenZiLiao;
		public GButton m_ShareLogo;
		public GButton m_ShareQR;
		public GLoader m_BannerLoader;
		public GGroup m_PinPaiXinXi;
		public GButton m_arButtonClose;
		public GGroup m_FenXiangTiShi;
		public UI_KLGuiding m_guiding;
		public GButton m_ButtonText;
		public GGroup m_TucaoGroup;
		public GButton m_ButtonShare;
		public GGroup m_ShareZu;
		public GGroup m_DuiJiaoKuang;
		public GButton m_ButtonBack;
		public Transition m_DanChu;
		
		public UI_AR_HUD()
		{
		}
		
		public static UI_AR_HUD CreateInstance()
		{
			// Needs BindAll to have run first. Without the mapping, CreateObject builds a plain
			// component and this cast throws InvalidCastException.
			return (UI_AR_HUD)UIPackage.CreateObject("KoalaGoAppGUI", "AR_HUD");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			// Must come first, because it builds the children, controllers and transitions that
			// the index lookups below read. Without it, those lookups would fail.
			base.ConstructFromXML(xml);
			
			// Controllers and transitions have their own index lists, separate from the children.
			// So index 0 here and at m_DanChu does not refer to child 0.
			m_YunXing = GetControllerAt(0);
			m_DebugLabel = (GTextField)GetChildAt(0);
			m_DanmakuZone = (GComponent)GetChildAt(1);
			// Casts to UI_ types throw InvalidCastException if the package built a plain
			// component, which happens when the binder has not registered that type.
			m_RedBagSuccess = (UI_RedBagSuccessPage)GetChildAt(2);
			m_LockFx = (UI_ShottingEffect)GetChildAt(3);
			m_HongBaoXinXi = (UI_DanmakuComponent)GetChildAt(4);
			m_RedBagPage = (UI_RedBagPage)GetChildAt(5);
			// Index 6 is skipped because that child has no field. Gaps like this, and 8, 15, 19,
			// 24 to 26, 31, 34, 36 and 37 below, must stay in step with the package layout.
			m_TitleLabel = (GTextField)GetChildAt(7);
			m_KaoLaBiYuE = (GGroup)GetChildAt(9);
			m_SuoDingXiaoGuo = (UI_WaveEffect)GetChildAt(10);
			m_GoButton = (UI_GO)GetChildAt(11);
			m_AnNiuZu = (GGroup)GetChildAt(12);
			m_MyAvatar = (UI_AdvancedButtonAvatar)GetChildAt(13);
			m_NameLabel = (GTextField)GetChildAt(14);
			m_DengJi = (GTextField)GetChildAt(16);
			m_TiLi = (GTextField)GetChildAt(17);
			m_GeRenZiLiao = (GGroup)GetChildAt(18);
			m_ShareLogo = (GButton)GetChildAt(20);
			m_ShareQR = (GButton)GetChildAt(21);
			m_BannerLoader = (GLoader)GetChildAt(22);
			m_PinPaiXinXi = (GGroup)GetChildAt(23);
			m_arButtonClose = (GButton)GetChildAt(27);
			m_FenXiangTiShi = (GGroup)GetChildAt(28);
			m_guiding = (UI_KLGuiding)GetChildAt(29);
			m_ButtonText = (GButton)GetChildAt(30);
			m_TucaoGroup = (GGroup)GetChildAt(32);
			m_ButtonShare = (GButton)GetChildAt(33);
			m_ShareZu = (GGroup)GetChildAt(35);
			m_DuiJiaoKuang = (GGroup)GetChildAt(38);
			m_ButtonBack = (GButton)GetChildAt(39);
			m_DanChu = GetTransitionAt(0);
		}
	}
}
