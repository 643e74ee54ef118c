/*
 * When this animator state exits, the controller's recorded object gets its broken material.
 */
using UnityEngine;

public class BrokenEgg : StateMachineBehaviour
{
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		GameObject.FindObjectOfType<JiDanClickController>().Broken();
	}
}
