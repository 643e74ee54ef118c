/*
 * Restarts the DOTween animation on the RedBagModelTrigger under any collider tagged "boot" that
 * enters this trigger.
 */
using UnityEngine;
using DG.Tweening;

public class RangeTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.CompareTag("boot"))
		{
			collider.GetComponentInChildren<RedBagModelTrigger>().GetComponent<DOTweenAnimation>().DORestart(false);
		}
	}
}
