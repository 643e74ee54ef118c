/*
 * Keeps a UI element over a world-space target by projecting the target's position through the
 * main camera each frame. Trace sets the target and DestroyObject removes the whole GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipTracePoint : MonoBehaviour
{
    public Transform target;
    RectTransform rectTransform;
    Camera mainCamera;
    // Use this for initialization
    void Start()
    {
        rectTransform = this.GetComponent<RectTransform>();
        // Camera.main is cached once here, so a later camera switch is not followed.
        mainCamera = Camera.main;
    }

    public void Trace(Transform target)
    {
        this.target = target;
    }
    public void DestroyObject()
    {
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        // With no target the element stays where it was.
        if (target == null)
            return;
        rectTransform.position = mainCamera.WorldToScreenPoint(target.position);

    }

    
}
