// Stand-in for FairyGUI's GObject (the base of every UI object), not the real library. Holds the
// properties the game reads and writes, stage membership events, DOTween-based tweens, and a
// stand-in-only SimulateClick for the host.
using System;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        public string name = string.Empty;
        public object data;
        public GComponent parent { get; internal set; }
        public PackageItem packageItem { get; internal set; }
        /// <summary>The group this object belongs to (a hidden group hides its members).</summary>
        public GGroup group;
        public DisplayObject displayObject { get; private set; }
        public bool isDisposed { get; private set; }

        float _x, _y, _width, _height;
        public float scaleX = 1, scaleY = 1, rotation, alpha = 1;
        public bool visible = true;

        /// <summary>Set by a display gear: hidden on the pages of its controller that do not list it.</summary>
        internal bool gearHidden;

        /// <summary>Stand-in only: whether the object is displayed: visible, not hidden by a gear or by its group.</summary>
        public bool shown { get { return visible && !gearHidden && (group == null || group.visible); } }
        public bool enabled = true;
        public bool grayed;
        public bool touchable = true;
        string _text = string.Empty, _icon;

        public readonly EventListener onClick;
        public readonly EventListener onAddedToStage;
        public readonly EventListener onRemovedFromStage;

        public GObject()
        {
            onClick = new EventListener(this, "onClick");
            onAddedToStage = new EventListener(this, "onAddedToStage");
            onRemovedFromStage = new EventListener(this, "onRemovedFromStage");
            displayObject = CreateDisplayObject();
        }

        internal virtual DisplayObject CreateDisplayObject() { return new DisplayObject(this); }

        public float x { get { return _x; } set { _x = value; } }
        public float y { get { return _y; } set { _y = value; } }
        public float width { get { return _width; } set { SetSize(value, _height); } }
        public float height { get { return _height; } set { SetSize(_width, value); } }
        public Vector2 xy { get { return new Vector2(_x, _y); } set { SetXY(value.x, value.y); } }
        public Vector3 position { get { return new Vector3(_x, _y, 0); } set { SetXY(value.x, value.y); } }
        public void SetXY(float xv, float yv) { _x = xv; _y = yv; }
        public void SetPosition(float xv, float yv, float zv) { _x = xv; _y = yv; }
        public virtual void SetSize(float wv, float hv) { _width = wv; _height = hv; }
        public void SetScale(float sx, float sy) { scaleX = sx; scaleY = sy; }

        public virtual string text { get { return _text; } set { _text = value ?? string.Empty; } }
        public virtual string icon { get { return _icon; } set { _icon = value; } }

        /// <summary>True while the object is in the tree of GRoot.inst or of a UIPanel's ui.</summary>
        public bool onStage
        {
            get
            {
                GObject o = this;
                while (o.parent != null) o = o.parent;
                return o is GComponent c && c.isStageRoot;
            }
        }

        public string resourceURL { get { return packageItem?.url; } }

        public GComponent asCom { get { return this as GComponent; } }
        public GButton asButton { get { return this as GButton; } }
        public GLabel asLabel { get { return this as GLabel; } }
        public GProgressBar asProgress { get { return this as GProgressBar; } }
        public GTextField asTextField { get { return this as GTextField; } }
        public GRichTextField asRichTextField { get { return this as GRichTextField; } }
        public GTextInput asTextInput { get { return this as GTextInput; } }
        public GLoader asLoader { get { return this as GLoader; } }
        public GImage asImage { get { return this as GImage; } }
        public GGraph asGraph { get { return this as GGraph; } }
        public GGroup asGroup { get { return this as GGroup; } }
        public GList asList { get { return this as GList; } }
        public GMovieClip asMovieClip { get { return this as GMovieClip; } }

        public Tweener TweenMoveX(float endValue, float duration)
        {
            return DOTween.To(() => x, v => x = v, endValue, duration).SetTarget(this);
        }

        public Tweener TweenMoveY(float endValue, float duration)
        {
            return DOTween.To(() => y, v => y = v, endValue, duration).SetTarget(this);
        }

        public Tweener TweenFade(float endValue, float duration)
        {
            return DOTween.To(() => alpha, v => alpha = v, endValue, duration).SetTarget(this);
        }

        public void RemoveFromParent()
        {
            if (parent != null) parent.RemoveChild(this);
        }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            RemoveFromParent();
            isDisposed = true;
        }

        internal virtual void BroadcastStage(bool added)
        {
            (added ? onAddedToStage : onRemovedFromStage).Call();
        }

        /// <summary>
        /// Stand-in only: a tap on this object, as the touch input would deliver it. A check/radio
        /// button toggles and fires onChanged, a list item updates the list's selection and fires
        /// onClickItem, and onClick bubbles from this object up through its parents. Returns false
        /// when the object or an ancestor is hidden, disabled or not touchable.
        /// </summary>
        public bool SimulateClick()
        {
            for (GObject o = this; o != null; o = o.parent)
                if (!o.shown || !o.enabled || !o.touchable) return false;
            var context = new EventContext { initiator = this, type = "onClick" };
            Stage.inst.touchTarget = displayObject;
            try
            {
                for (GObject o = this; o != null && !context.stopped; o = o.parent)
                {
                    if (o.parent is GList list) list.ClickItem(o, context);
                    else if (o is GButton button) button.HandleClick();
                    o.onClick.Invoke(context);
                }
            }
            finally { Stage.inst.touchTarget = null; }
            return true;
        }
    }
}
