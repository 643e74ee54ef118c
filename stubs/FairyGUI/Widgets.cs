// Stand-in for FairyGUI's widgets (GButton, GLabel, GProgressBar, text fields, GTextInput, GImage,
// GLoader, GGraph, GGroup, GMovieClip), not the real library. A button or label shows its title
// and icon through its children named "title" and "icon" when it has them.
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public enum ButtonMode { Common, Check, Radio }

    public class GButton : GComponent
    {
        public ButtonMode mode = ButtonMode.Common;
        /// <summary>When false a click does not toggle a check/radio button (list items: the list selects).</summary>
        public bool changeStateOnClick = true;
        public readonly EventListener onChanged;
        GObject titleObject, iconObject;
        Controller buttonController;
        string _title = string.Empty, _icon;
        bool _selected;

        public GButton() { onChanged = new EventListener(this, "onChanged"); }

        internal override void ConstructExtension(XML xml)
        {
            titleObject = GetChild("title");
            iconObject = GetChild("icon");
            buttonController = GetController("button");
            switch (packageItem?.xml.GetAttribute("mode"))
            {
                case "Check": mode = ButtonMode.Check; break;
                case "Radio": mode = ButtonMode.Radio; break;
            }
        }

        public string title
        {
            get { return titleObject != null ? titleObject.text : _title; }
            set { if (titleObject != null) titleObject.text = value; else _title = value ?? string.Empty; }
        }

        public override string text { get { return title; } set { title = value; } }

        public override string icon
        {
            get { return iconObject != null ? iconObject.icon : _icon; }
            set { if (iconObject != null) iconObject.icon = value; else _icon = value; }
        }

        /// <summary>Selected state of a check/radio button; shown by the "button" controller's "down"/"up" pages if it has them.</summary>
        public bool selected
        {
            get { return _selected; }
            set
            {
                if (mode == ButtonMode.Common) return;
                _selected = value;
                if (buttonController != null) buttonController.selectedPage = value ? "down" : "up";
            }
        }

        internal void HandleClick()
        {
            if (!changeStateOnClick) return;
            if (mode == ButtonMode.Check) { selected = !selected; onChanged.Call(); }
            else if (mode == ButtonMode.Radio && !selected) { selected = true; onChanged.Call(); }
        }
    }

    public class GLabel : GComponent
    {
        GObject titleObject, iconObject;
        string _title = string.Empty, _icon;

        public GLabel() { }

        internal override void ConstructExtension(XML xml)
        {
            titleObject = GetChild("title");
            iconObject = GetChild("icon");
        }

        public string title
        {
            get { return titleObject != null ? titleObject.text : _title; }
            set { if (titleObject != null) titleObject.text = value; else _title = value ?? string.Empty; }
        }

        public override string text { get { return title; } set { title = value; } }

        public override string icon
        {
            get { return iconObject != null ? iconObject.icon : _icon; }
            set { if (iconObject != null) iconObject.icon = value; else _icon = value; }
        }
    }

    public class GProgressBar : GComponent
    {
        public double min, max = 100, value;
        public GProgressBar() { }
    }

    public class GTextField : GObject
    {
        public Color color = Color.black;
    }

    public class GRichTextField : GTextField { }

    public class GTextInput : GTextField
    {
        public string promptText;
        public bool editable = true;
        /// <summary>Fired when the user types. Host: set text, then call onChanged.Call().</summary>
        public readonly EventListener onChanged;

        public GTextInput() { onChanged = new EventListener(this, "onChanged"); }

        internal override DisplayObject CreateDisplayObject() { return new InputTextField(this); }
        public InputTextField inputTextField { get { return (InputTextField)displayObject; } }
        public override string text { get { return inputTextField.text; } set { inputTextField.text = value ?? string.Empty; } }
    }

    public class GImage : GObject
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class GLoader : GObject
    {
        public string url;
        /// <summary>The picture shown; set by code (downloaded images).</summary>
        public NTexture texture;
        public override string icon { get { return url; } set { url = value; } }
    }

    public class GGraph : GObject
    {
        public Color color = Color.white;
    }

    /// <summary>Members name their group through GObject.group; a hidden group hides them.</summary>
    public class GGroup : GObject { }

    public class GMovieClip : GObject
    {
        public bool playing = true;
    }
}
