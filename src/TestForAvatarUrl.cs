/*
 * Holds an avatar URL string set in the inspector, with no behaviour.
 */
using UnityEngine;

public class TestForAvatarUrl : MonoBehaviour
{
    public string url;
}
