/*
 * Shows a short-lived FairyGUI tip page on each tap: a fresh page is created, titled, added to the
 * root, plays its show transition, and is removed and disposed once that transition ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using KoalaGoApp.KoalaGoAppGUI;
using FairyGUI;

public class QuickTapTest : MonoBehaviour, IPointerClickHandler{

	public void Tapped()
	{
		UI_TipPage tipPage = UI_TipPage.CreateInstance ();
		tipPage.m_TipBar.title = "触摸";
		GRoot.inst.AddChild (tipPage);
		tipPage.m_ShowTip.Play (() => {
			GRoot.inst.RemoveChild (tipPage);
			tipPage.Dispose ();
		});
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		UI_TipPage tipPage = UI_TipPage.CreateInstance ();
		// Here the fixed title also carries this GameObject's name, so taps on different objects
		// can be told apart.
		tipPage.m_TipBar.title = "触摸" + gameObject.name;
		GRoot.inst.AddChild (tipPage);
		tipPage.m_ShowTip.Play (() => {
			GRoot.inst.RemoveChild (tipPage);
			tipPage.Dispose ();
		});
	}

}
