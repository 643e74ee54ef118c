using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On each floor of a map point: tapping the floor runs action (the point's TouchMethod).
/// </summary>
public class BuildingTapHandler : MonoBehaviour, IPointerClickHandler
{
    public Action action;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (action != null)
            action();
    }
}
