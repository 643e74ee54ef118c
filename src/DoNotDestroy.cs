/*
 * Keeps the attached object alive across scene loads once Start runs.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
}
