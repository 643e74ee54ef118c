/*
 * A GButton subclass for the DanmakuComponent item, binding five children from index 1 plus its
 * first transition. UI_AR_HUD casts one of its children to this type, so the binder must register
 * it before that HUD is built.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_DanmakuComponent : GButton
	{
		public const string URL = "ui://nbkfkx56htqab7";
		
		public GLabel m_Avatar;
		public GButton m_Editable;
		public GTextField m_DiYiXing;
		public GTextField m_MiaoShu;
		public GGroup m_NeiRongZu;
		public Transition m_DanMuDongHua;
		
		public UI_DanmakuComponent()
		{
		}
		
		public static UI_DanmakuComponent CreateInstance()
		{
			return (UI_DanmakuComponent)UIPackage.CreateObject("KoalaGoAppGUI", "DanmakuComponent");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_Avatar = (GLabel)GetChildAt(1);
			m_Editable = (GButton)GetChildAt(2);
			m_DiYiXing = (GTextField)GetChildAt(3);
			m_MiaoShu = (GTextField)GetChildAt(4);
			m_NeiRongZu = (GGroup)GetChildAt(5);
			// Transition 0 comes from the transition list, not the child list.
			m_DanMuDongHua = GetTransitionAt(0);
		}
	}
}
