using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Takes a screenshot (AR_HUD_Controller.ScreenCapture): saves it as a PNG under the persistent
/// data path, keeps the path in Global.currentScreenshotPath for sharing, and shows it on the
/// screenshot page.
/// </summary>
public class ScreenShot : MonoBehaviour
{
    /// <summary>
    /// afterAction runs when the screenshot page is closed.
    /// </summary>
    public void Capture(Action afterAction)
    {
        StartCoroutine(CaptureAtEndOfFrame(afterAction));
    }

    private IEnumerator CaptureAtEndOfFrame(Action afterAction)
    {
        // The frame is read once it is fully drawn (the GUI was hidden by the caller).
        yield return new WaitForEndOfFrame();
        Texture2D shot = new Texture2D(Screen.width, Screen.height);
        byte[] png = shot.EncodeToPNG();

        string folder = Path.Combine(Application.persistentDataPath, "Screenshots");
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "KoalaGo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
        File.WriteAllBytes(path, png);
        Global.currentScreenshotPath = path;

        ScreenShotPageController.Show(shot, afterAction);
    }
}
