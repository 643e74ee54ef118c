/*
 * Sets the loading UI's controller to its fifth page, and removes the panel and stage camera
 * components when the "Map" transition reaches its "StartFinish" label.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingController : MonoBehaviour {

    public UIPanel UiPanel;
    public StageCamera StageCamera;

    void Start () {
        // UiPanel must be assigned in the Inspector, or this line throws.
        var loadingUI = UiPanel.ui;

        var myController = loadingUI.GetController("运行");
        myController.selectedIndex = 4;

        var mapTransition = loadingUI.GetTransition("Map");
        mapTransition.SetHook("StartFinish", () =>
        {
            
            // DestroyImmediate removes only these components; their GameObjects remain.
            DestroyImmediate(UiPanel);
            DestroyImmediate(StageCamera);
        });
    }
}
