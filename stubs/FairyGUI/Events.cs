// Stand-in for FairyGUI's event system (EventListener, EventContext, InputEvent), not the real
// library. Callbacks run in the order they were added; the stand-in input (GObject.SimulateClick,
// Stage.SimulateKeyDown) calls them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public KeyCode keyCode { get; internal set; }
    }

    public class EventContext
    {
        /// <summary>The object whose listener is being called.</summary>
        public object sender { get; internal set; }
        /// <summary>The object the event started from (differs from sender while bubbling).</summary>
        public object initiator { get; internal set; }
        public string type { get; internal set; }
        public object data;
        public InputEvent inputEvent { get; internal set; }
        internal bool stopped, prevented;

        public void StopPropagation() { stopped = true; }
        public void PreventDefault() { prevented = true; }
        public bool isDefaultPrevented { get { return prevented; } }
    }

    /// <summary>One event of one object (onClick, onChanged, ...).</summary>
    public class EventListener
    {
        readonly List<Delegate> callbacks = new List<Delegate>();
        public object owner { get; private set; }
        public string type { get; private set; }

        public EventListener(object owner, string type)
        {
            this.owner = owner;
            this.type = type;
        }

        // Only the no-argument form is an instance overload, so `delegate { ... }` binds to it;
        // the EventCallback1 forms are extensions (EventListenerExtensions).
        public void Add(EventCallback0 callback) { AddDelegate(callback); }
        public void Remove(EventCallback0 callback) { RemoveDelegate(callback); }
        public void Set(EventCallback0 callback) { Clear(); Add(callback); }
        public void Clear() { callbacks.Clear(); }
        public bool isEmpty { get { return callbacks.Count == 0; } }

        /// <summary>Adding a callback that is already there (same method and target) moves it to the end.</summary>
        internal void AddDelegate(Delegate d)
        {
            if (d == null) return;
            RemoveDelegate(d);
            callbacks.Add(d);
        }
        internal void RemoveDelegate(Delegate d)
        {
            int i = callbacks.FindIndex(c => c.Equals(d));
            if (i >= 0) callbacks.RemoveAt(i);
        }

        /// <summary>Calls every callback; returns whether one of them called PreventDefault.</summary>
        public bool Call() { return Call(null); }
        public bool Call(object data)
        {
            var context = new EventContext { sender = owner, initiator = owner, type = type, data = data };
            Invoke(context);
            return context.isDefaultPrevented;
        }

        internal void Invoke(EventContext context)
        {
            if (callbacks.Count == 0) return;
            context.sender = owner;
            foreach (var d in callbacks.ToArray())
            {
                if (d is EventCallback0 c0) c0();
                else ((EventCallback1)d)(context);
            }
        }
    }

    public static class EventListenerExtensions
    {
        public static void Add(this EventListener listener, EventCallback1 callback) { listener.AddDelegate(callback); }
        public static void Remove(this EventListener listener, EventCallback1 callback) { listener.RemoveDelegate(callback); }
        public static void Set(this EventListener listener, EventCallback1 callback) { listener.Clear(); listener.AddDelegate(callback); }
    }
}
