using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on the map-scene objects that must not show while the AR view is open (map, avatar, map
/// camera, points). HideMapObjects deactivates them all and ShowMapObjects activates them again.
/// </summary>
public class HideController : MonoBehaviour
{
    private static readonly List<HideController> mapObjects = new List<HideController>();

    private void Awake()
    {
        if (!mapObjects.Contains(this))
            mapObjects.Add(this);
    }

    private void OnDestroy()
    {
        mapObjects.Remove(this);
    }

    public static void HideMapObjects()
    {
        foreach (HideController item in mapObjects)
            item.gameObject.SetActive(false);
    }

    public static void ShowMapObjects()
    {
        foreach (HideController item in mapObjects)
            item.gameObject.SetActive(true);
    }
}
