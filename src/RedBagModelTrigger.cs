/*
 * Sets this renderer's own material instance back to plain white.
 */
using UnityEngine;
using DG.Tweening;

public class RedBagModelTrigger : MonoBehaviour {

	public void ResetWhite()
	{
		GetComponent<Renderer>().material.color = Color.white;
	}
}
