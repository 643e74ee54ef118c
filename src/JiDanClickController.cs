/*
 * Plays one of three animation layouts across the animators, shows the open effect and records a
 * slot in Objs; Broken, run when BrokenEgg's state exits, gives that slot's object MaterialBroken.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class JiDanClickController : MonoBehaviour {
	public Animator AnimatorMid;
	public Animator AnimatorLeft;
	public Animator AnimatorRight;
	public GameObject OpenFx;
	public List<GameObject> Objs;
	public Material MaterialBroken;
	/// <summary>
	/// Slot in Objs that Broken changes; it stays 0 until a Click method runs.
	/// </summary>
	int index = 0;
	public void PlayIndex (int i) {
		// Other values do nothing; i of 0 records index 1, and i of 1 records index 0.
		if(i == 0)
			ClickLeft ();
		else if (i == 1)
			ClickMid ();
		else if (i == 2)
			ClickRight ();
	}
	public void ClickMid()
	{
		AnimatorMid.Play ("Move");
		AnimatorLeft.Play ("MoveLeftToLeft");
		AnimatorRight.Play ("MoveRightToRight");
		OpenFx.SetActive (true);
		index = 0;
	}
	public void ClickLeft()
	{
		AnimatorMid.Play ("MoveMidToRight");
		AnimatorLeft.Play ("Move");
		AnimatorRight.Play ("MoveRightToRight");
		OpenFx.SetActive (true);
		index = 1;
	}
	public void ClickRight()
	{
		AnimatorMid.Play ("MoveMidToLeft");
		AnimatorLeft.Play ("MoveLeftToLeft");
		AnimatorRight.Play ("Move");
		OpenFx.SetActive (true);
		index = 2;
	}
	public void Broken()
	{
		Objs [index].GetComponentInChildren<SkinnedMeshRenderer> ().material = MaterialBroken;
	}
}
