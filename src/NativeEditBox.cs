using System;
using FairyGUI;
using UnityEngine;

/// <summary>
/// A native text box over a FairyGUI input, made by NativeUiHelper.Create. The input holds the text:
/// what is typed into it is the box's text, and each change is reported to the callback given to
/// Create. Deactivating the box's GameObject hides the input until it is activated again.
/// </summary>
public class NativeEditBox : MonoBehaviour
{
    private GTextInput input;
    private Action<string> onTextChanged;
    private string lastText;
    private bool closed;
    private bool hidInput;

    public bool focused { get; private set; }

    public Color32 cursorColor { get; private set; }

    public string text
    {
        get { return input.text; }
        set { SetTextNative(value); }
    }

    internal void Bind(GTextInput target, Action<string> callback)
    {
        input = target;
        onTextChanged = callback;
        lastText = input.text;
        input.onChanged.Add(Sync);
    }

    /// <summary>
    /// Sets the text from code; the change callback is not called for it.
    /// </summary>
    public void SetTextNative(string value)
    {
        input.text = value;
        lastText = input.text;
    }

    public void SetFocus(bool focus)
    {
        focused = focus;
        if (focus)
            NativeUiHelper.Focused(this);
    }

    public void SetCursorDrawableColor(Color32 color)
    {
        cursorColor = color;
    }

    /// <summary>
    /// Reports a changed text once; runs on the input's change event and every frame.
    /// </summary>
    private void Sync()
    {
        if (closed || input == null)
            return;
        string current = input.text;
        if (current == lastText)
            return;
        lastText = current;
        if (onTextChanged != null)
            onTextChanged(current);
    }

    private void Update()
    {
        Sync();
    }

    /// <summary>
    /// Called by NativeUiHelper.Clear before the box is destroyed: stops reporting, so what was
    /// typed stays reported, and shows the input again if the box hid it.
    /// </summary>
    internal void Close()
    {
        closed = true;
        focused = false;
        if (hidInput)
        {
            input.visible = true;
            hidInput = false;
        }
    }

    private void OnEnable()
    {
        if (hidInput && !closed)
        {
            input.visible = true;
            hidInput = false;
        }
    }

    private void OnDisable()
    {
        if (!closed && input != null && input.visible)
        {
            input.visible = false;
            hidInput = true;
        }
    }

    private void OnDestroy()
    {
        // Destroyed with its scene rather than by Clear: only the input is restored.
        closed = true;
        if (hidInput)
            input.visible = true;
    }
}
