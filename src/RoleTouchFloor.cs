using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the map point prefab: the tap handlers of the floors stacked on the point, lowest first (at
/// most 6).
/// </summary>
public class RoleTouchFloor : MonoBehaviour
{
    public List<BuildingTapHandler> pBuildingTap = new List<BuildingTapHandler>();
}
