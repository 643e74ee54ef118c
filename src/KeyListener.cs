/*
 * Creates a persistent listener object at startup that calls Navigation.Pop each time Escape is
 * pressed.
 */
using Opencoding.Console;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KeyListener : MonoBehaviour
{
    /// <summary>
    /// Runs once after the first scene loads; DontDestroyOnLoad keeps the listener alive through
    /// scene changes.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void ListenKey()
    {
        GameObject go = new GameObject("KeyListener");
        go.AddComponent<KeyListener>();
        DontDestroyOnLoad(go);
    }
	void Start () {
	
	}
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape))
	    {
	        Navigation.Pop();
	    }
    }
}
