using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// <summary>
/// Creates and removes the native edit boxes that sit over FairyGUI inputs. The scene component is
/// handed over by StartPage (NativeUiHelper._inst); the boxes are created as its children.
/// </summary>
public class NativeUiHelper : MonoBehaviour
{
    public static NativeUiHelper _inst;

    /// <summary>
    /// Every box created and not yet cleared.
    /// </summary>
    private static readonly List<NativeEditBox> boxes = new List<NativeEditBox>();

    /// <summary>
    /// Creates a native box bound to input: it starts with the input's text, and every later change
    /// of the text is passed to onTextChanged.
    /// </summary>
    public static NativeEditBox Create(GTextInput input, Action<string> onTextChanged = null)
    {
        // Without a scene helper (or after its scene was unloaded) one is made that survives scene
        // changes.
        if (_inst == null)
        {
            GameObject holder = new GameObject("NativeUiHelper");
            DontDestroyOnLoad(holder);
            _inst = holder.AddComponent<NativeUiHelper>();
        }

        GameObject go = new GameObject("NativeEditBox");
        go.transform.SetParent(_inst.transform, false);
        NativeEditBox box = go.AddComponent<NativeEditBox>();
        box.Bind(input, onTextChanged);
        boxes.Add(box);
        return box;
    }

    /// <summary>
    /// Destroys every native box. With immediate the boxes are destroyed at once, otherwise at the
    /// end of the frame.
    /// </summary>
    public static void Clear(bool immediate = false)
    {
        foreach (NativeEditBox box in boxes.ToArray())
        {
            if (box == null)
                continue;
            box.Close();
            if (immediate)
                DestroyImmediate(box.gameObject);
            else
                Destroy(box.gameObject);
        }
        boxes.Clear();
    }

    private void OnDestroy()
    {
        // The scene holding the helper was unloaded; the next Create makes a new one.
        if (_inst == this)
            _inst = null;
    }

    /// <summary>
    /// Only one box has the focus at a time.
    /// </summary>
    internal static void Focused(NativeEditBox focused)
    {
        foreach (NativeEditBox box in boxes)
        {
            if (box != null && box != focused)
                box.SetFocus(false);
        }
    }
}
