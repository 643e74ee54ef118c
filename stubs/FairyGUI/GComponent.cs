// Stand-in for FairyGUI's GComponent (a container of children with controllers and transitions)
// and its ScrollPane, not the real library.
using System.Collections.Generic;
using FairyGUI.Utils;

namespace FairyGUI
{
    public enum ChildrenRenderOrder { Ascent, Descent, Arch }

    public class GComponent : GObject
    {
        readonly List<GObject> children = new List<GObject>();
        readonly List<Controller> controllers = new List<Controller>();
        readonly List<Transition> transitions = new List<Transition>();
        internal bool isStageRoot;   // GRoot.inst and the ui of a UIPanel
        public ChildrenRenderOrder childrenRenderOrder;

        public GComponent() { }

        /// <summary>Called once after the children, controllers and transitions were built from the package.</summary>
        public virtual void ConstructFromXML(XML xml) { }

        /// <summary>Called after the children were built and before ConstructFromXML (buttons/labels find title/icon here).</summary>
        internal virtual void ConstructExtension(XML xml) { }

        public int numChildren { get { return children.Count; } }
        public IReadOnlyList<GObject> Children { get { return children; } }
        public IReadOnlyList<Controller> Controllers { get { return controllers; } }
        public IReadOnlyList<Transition> Transitions { get { return transitions; } }
        /// <summary>
        /// A plain component has no scroll pane in this stub, even one that FairyGUI would give a
        /// ScrollPane because its overflow is set to scroll.
        /// </summary>
        public virtual ScrollPane scrollPane { get { return null; } }
        /// <summary>
        /// In this stub the view size is the full size, whereas FairyGUI subtracts the margins and
        /// any scroll bars.
        /// </summary>
        public float viewWidth { get { return width; } }
        public float viewHeight { get { return height; } }

        public GObject AddChild(GObject child) { return AddChildAt(child, children.Count); }

        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this)
            {
                children.Remove(child);
                children.Insert(System.Math.Min(index, children.Count), child);
                return child;
            }
            child.RemoveFromParent();
            children.Insert(index, child);
            child.parent = this;
            if (onStage) child.BroadcastStage(true);
            return child;
        }

        public GObject RemoveChild(GObject child) { return RemoveChild(child, false); }

        public GObject RemoveChild(GObject child, bool dispose)
        {
            int i = children.IndexOf(child);
            return i < 0 ? child : RemoveChildAt(i, dispose);
        }

        public GObject RemoveChildAt(int index) { return RemoveChildAt(index, false); }

        public virtual GObject RemoveChildAt(int index, bool dispose)
        {
            GObject child = children[index];
            bool wasOnStage = onStage;
            children.RemoveAt(index);
            child.parent = null;
            if (wasOnStage) child.BroadcastStage(false);
            if (dispose) child.Dispose();
            return child;
        }

        public void RemoveChildren() { RemoveChildren(0, -1, false); }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= children.Count) endIndex = children.Count - 1;
            for (int i = endIndex; i >= beginIndex; i--) RemoveChildAt(i, dispose);
        }

        public GObject GetChildAt(int index) { return children[index]; }
        public int GetChildIndex(GObject child) { return children.IndexOf(child); }
        public GObject GetChild(string name) { return children.Find(c => c.name == name); }
        /// <summary>
        /// A child of another parent is moved into this component here, unlike FairyGUI, which
        /// throws for an object that is not a child.
        /// </summary>
        public void SetChildIndex(GObject child, int index) { AddChildAt(child, index); }

        public Controller GetControllerAt(int index) { return controllers[index]; }
        public Controller GetController(string name) { return controllers.Find(c => c.name == name); }
        public void AddController(Controller c) { c.parent = this; controllers.Add(c); }

        public Transition GetTransitionAt(int index) { return transitions[index]; }
        public Transition GetTransition(string name) { return transitions.Find(t => t.name == name); }
        internal void AddTransition(Transition t) { transitions.Add(t); }

        internal override void BroadcastStage(bool added)
        {
            base.BroadcastStage(added);
            foreach (var c in children.ToArray()) c.BroadcastStage(added);
            if (added)
                foreach (var t in transitions)
                    if (t.autoPlay && !t.playing) t.Play();
        }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (var t in transitions) t.Stop(false, false);
            base.Dispose();
            for (int i = children.Count - 1; i >= 0; i--) { var c = children[i]; children.RemoveAt(i); c.parent = null; c.Dispose(); }
        }
    }

    /// <summary>The scrolling state of a list; the stand-in never scrolls by itself.</summary>
    public class ScrollPane
    {
        public readonly EventListener onScroll;
        public GComponent owner { get; private set; }
        public float decelerationRate = 0.967f;
        float _posX, _posY;

        public ScrollPane(GComponent owner)
        {
            this.owner = owner;
            onScroll = new EventListener(this, "onScroll");
        }

        public float posX { get { return _posX; } set { if (_posX != value) { _posX = value; onScroll.Call(); } } }
        public float posY { get { return _posY; } set { if (_posY != value) { _posY = value; onScroll.Call(); } } }
    }
}
