using UnityEngine;

/// <summary>
/// Scene component holding the role model prefabs: Roles[0] male, Roles[1] female.
/// </summary>
public class RoleModelRef : MonoBehaviour
{
    public static RoleModelRef Inst;

    public GameObject[] Roles;

    private void Awake()
    {
        Inst = this;
    }
}
