/*
 * Moves this RectTransform each frame to the screen position of the target, projected through the
 * main camera cached in Start. Trace swaps the target, and a null target stops the movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipTracePointX : MonoBehaviour
{
    public Transform target;
    RectTransform rectTransform;
    Camera mainCamera;
    // Use this for initialization
    void Start()
    {
        rectTransform = this.GetComponent<RectTransform>();
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (target == null)
            return;
        rectTransform.position = mainCamera.WorldToScreenPoint(target.position);
    }

    public void Trace(Transform target)
    {
        this .target = target;
    }
}
