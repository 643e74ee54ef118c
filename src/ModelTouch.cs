using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On the koala model of the AR scene. It registers itself as Global.currentKoala (and its camera as
/// Global.KoalaCamera) when it starts. Tapping the koala is the same as the lock/capture button
/// (MapPage.KoalaOpenBox): the first tap locks it (captured), and once capture completes
/// ForceFinish plays the finish animation and then opens the red packet page.
/// </summary>
public class ModelTouch : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Seconds of the finish animation before the red packet page opens.
    /// </summary>
    private const float FinishSeconds = 1f;

    /// <summary>
    /// The camera that shows the koala; the main camera when not set.
    /// </summary>
    public Camera KoalaCamera;

    /// <summary>
    /// Set when the koala is locked (MapPage.KoalaLock).
    /// </summary>
    public bool captured;

    private bool finished;

    private void Start()
    {
        Global.currentKoala = this;
        Global.KoalaCamera = KoalaCamera != null ? KoalaCamera : Camera.main;
    }

    private void OnDestroy()
    {
        if (Global.currentKoala == this)
            Global.currentKoala = null;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (MapPage.Inst != null)
            MapPage.Inst.KoalaOpenBox();
    }

    /// <summary>
    /// Ends the capture: runs once per koala.
    /// </summary>
    public void ForceFinish()
    {
        if (finished)
            return;
        finished = true;
        Animator animator = GetComponentInChildren<Animator>();
        if (animator != null)
            animator.Play("finish");
        StartCoroutine(OpenRedBag());
    }

    private IEnumerator OpenRedBag()
    {
        yield return new WaitForSeconds(FinishSeconds);
        if (Global.m_AR_HUD != null)
            MapPage.ShowRedBag();
    }
}
