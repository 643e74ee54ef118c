/*
 * When the animator leaves this state, it calls DestroyWrite and then pins a self message to the
 * map.
 */
using UnityEngine;

public class WriteFinish : StateMachineBehaviour
{
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		GenderShow.Inst.DestroyWrite();
		MapPage.Inst.PinASelfMessageToMap();
	}
}
