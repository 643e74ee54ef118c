// Stand-in for FairyGUI's stage side (DisplayObject, InputTextField, Stage, GRoot, UIPanel,
// StageCamera, NTexture, SwipeGesture), not the real library. GRoot.inst and the ui of each UIPanel
// are the roots that count as "on stage". Stage.SimulateKeyDown is the stand-in's key input.
using UnityEngine;

namespace FairyGUI
{
    /// <summary>The display side of a GObject; its GameObject is made on first use.</summary>
    public class DisplayObject
    {
        GameObject go;
        public GObject gOwner { get; private set; }
        public bool visible = true;

        public DisplayObject(GObject owner) { gOwner = owner; }

        /// <summary>Named after the package item the owner was made from, else after the owner.</summary>
        public GameObject gameObject
        {
            get
            {
                if (go == null) go = new GameObject(gOwner?.packageItem?.name ?? gOwner?.name ?? "DisplayObject");
                return go;
            }
        }

        public Transform cachedTransform { get { return gameObject.transform; } }
    }

    /// <summary>The editable text of a GTextInput.</summary>
    public class InputTextField : DisplayObject
    {
        string _text = string.Empty;
        public InputTextField(GObject owner) : base(owner) { }
        public string text { get { return _text; } set { _text = value ?? string.Empty; } }
    }

    public class Stage
    {
        static Stage _inst;
        public static Stage inst { get { return _inst ?? (_inst = new Stage()); } }

        public readonly EventListener onKeyDown;
        /// <summary>The display object under the touch being handled (set during GObject.SimulateClick).</summary>
        public DisplayObject touchTarget { get; internal set; }
        public static bool isTouchOnUI { get { return inst.touchTarget != null; } }

        Stage() { onKeyDown = new EventListener(this, "onKeyDown"); }

        /// <summary>Stand-in only: a key press reaching the stage (fires onKeyDown with inputEvent.keyCode).</summary>
        public void SimulateKeyDown(KeyCode key)
        {
            var context = new EventContext { initiator = this, type = "onKeyDown", inputEvent = new InputEvent { keyCode = key } };
            onKeyDown.Invoke(context);
        }
    }

    /// <summary>The root of the screen UI (750 x 1334, the design size of the package).</summary>
    public class GRoot : GComponent
    {
        static GRoot _inst;
        public static GRoot inst { get { return _inst ?? (_inst = new GRoot()); } }

        GRoot()
        {
            name = "GRoot";
            isStageRoot = true;
            SetSize(750, 1334);
        }
    }

    /// <summary>A GameObject's UI: creates packageName/componentName on Start (or first read of ui) and disposes it when destroyed.</summary>
    public class UIPanel : MonoBehaviour
    {
        public string packageName;
        public string componentName;
        GComponent _ui;
        bool created;

        public GComponent ui
        {
            get
            {
                if (!created) CreateUI();
                return _ui;
            }
        }

        void Start() { if (!created) CreateUI(); }

        void CreateUI()
        {
            created = true;
            _ui = UIPackage.CreateObject(packageName, componentName) as GComponent;
            if (_ui == null) return;
            _ui.isStageRoot = true;
            _ui.BroadcastStage(true);
        }

        void OnDestroy()
        {
            if (_ui == null) return;
            _ui.BroadcastStage(false);
            _ui.Dispose();
            _ui = null;
        }
    }

    /// <summary>The camera that renders the UI; nothing to do without rendering.</summary>
    public class StageCamera : MonoBehaviour { }

    public class NTexture
    {
        public Texture nativeTexture { get; private set; }
        public NTexture(Texture texture) { nativeTexture = texture; }
        public int width { get { return nativeTexture != null ? nativeTexture.width : 0; } }
        public int height { get { return nativeTexture != null ? nativeTexture.height : 0; } }
    }

    /// <summary>Swipes on a host object; onMove carries the movement since the last event in delta.</summary>
    public class SwipeGesture
    {
        public GObject host { get; private set; }
        public readonly EventListener onBegin, onMove, onEnd;
        public Vector2 delta { get; private set; }

        public SwipeGesture(GObject host)
        {
            this.host = host;
            onBegin = new EventListener(this, "onSwipeBegin");
            onMove = new EventListener(this, "onSwipeMove");
            onEnd = new EventListener(this, "onSwipeEnd");
        }

        /// <summary>Stand-in only: one finger movement by delta.</summary>
        public void SimulateMove(Vector2 movement)
        {
            delta = movement;
            onMove.Call();
        }
    }
}
