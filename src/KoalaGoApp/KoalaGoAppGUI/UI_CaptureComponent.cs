/*
 * Wraps the CaptureComponent item, binding a GLoader at child 1 for an image and three buttons at
 * children 2 to 4 by position after the base class has built them.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class UI_CaptureComponent : GComponent
	{
		public const string URL = "ui://nbkfkx56k8kl42";
		
		public GLoader m_ImageLoader;
		public GButton m_FenXiangWeiXin;
		public GButton m_FenXiangWeiBo;
		public GButton m_FenXiangPengYouQuan;
		
		public UI_CaptureComponent()
		{
		}
		
		public static UI_CaptureComponent CreateInstance()
		{
			return (UI_CaptureComponent)UIPackage.CreateObject("KoalaGoAppGUI", "CaptureComponent");
		}
		
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Child 0 is not bound. All four indices shift if a child is added ahead of them in
			// the package.
			m_ImageLoader = (GLoader)GetChildAt(1);
			m_FenXiangWeiXin = (GButton)GetChildAt(2);
			m_FenXiangWeiBo = (GButton)GetChildAt(3);
			m_FenXiangPengYouQuan = (GButton)GetChildAt(4);
		}
	}
}
