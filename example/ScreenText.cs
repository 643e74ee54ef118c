// The host that plays Unity's part: the screen as text (the visible FairyGUI tree under GRoot, then the
// panels shown in the map world) and the lookups of the player's commands (UI objects by name or path,
// 3D objects to tap).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FairyGUI;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

static class ScreenText
{
    /// <summary>One shown object: its line, depth and path of shown names.</summary>
    public class Item
    {
        public GObject Obj;
        public string Path, Line;
        public int Depth;
        public bool InWorld;
    }

    static readonly List<string> tips = new List<string>();
    static readonly HashSet<GObject> seenTips = new HashSet<GObject>();

    /// <summary>Called every frame: remembers each tip that appears, as tips go away after a second.</summary>
    public static void WatchTips()
    {
        foreach (var child in GRoot.inst.Children)
            if (child is UI_TipPage tip && seenTips.Add(tip))
                tips.Add(tip.m_TipBar.title);
    }

    public static List<Item> Items()
    {
        var items = new List<Item>();
        foreach (var child in GRoot.inst.Children.ToArray()) Walk(child, 0, "", items, false, -1);
        foreach (var panel in Panels())
        {
            if (panel.ui == null) continue;
            var place = FindUp<PlaceTipData>(panel.transform);
            string where = place != null && place.InfoData != null
                ? string.Format(" ({0:F6},{1:F6})", place.InfoData.Latitude, place.InfoData.Longitude) : "";
            items.Add(new Item { Line = "Panel " + (place != null ? place.gameObject.name : panel.gameObject.name) + where, InWorld = true });
            Walk(panel.ui, 1, "", items, true, -1);
        }
        return items;
    }

    static T FindUp<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            var c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    static void Walk(GObject o, int depth, string path, List<Item> items, bool world, int listIndex)
    {
        if (!o.shown || o is GGroup || o is UI_TipPage) return;
        string name = !string.IsNullOrEmpty(o.name) ? o.name : o.packageItem != null ? o.packageItem.name : "";
        string line = Line(o, name);
        if (line != null)
        {
            if (listIndex >= 0) line = "#" + listIndex + " " + line;
            path = path == "" ? name : path + "/" + name;
            items.Add(new Item { Obj = o, Path = path, Line = line, Depth = depth, InWorld = world });
            depth++;
        }
        if (o is GComponent com)
        {
            bool titled = o is GButton || o is GLabel;
            var children = com.Children.ToArray();
            for (int i = 0; i < children.Length; i++)
            {
                if (titled && (children[i].name == "title" || children[i].name == "icon")) continue;
                Walk(children[i], depth, path, items, world, o is GList ? i : -1);
            }
        }
    }

    /// <summary>The text line of an object, or null for an empty placeholder (not printed).</summary>
    static string Line(GObject o, string name)
    {
        string text = o is GComponent && !(o is GButton || o is GLabel) ? "" : o.text ?? "";
        bool plain = o is GGraph || o is GImage || o is GMovieClip || (o is GLoader l0 && string.IsNullOrEmpty(Picture(l0)))
                     || (o is GTextField && !(o is GTextInput)) || (o is GComponent && o.packageItem == null);
        if (plain && name == "" && text == "") return null;

        var b = new StringBuilder(Kind(o));
        if (name != "") b.Append(' ').Append(name);
        if (text != "") b.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
        if (o is GTextInput input && text == "" && !string.IsNullOrEmpty(input.promptText)) b.Append(" (").Append(input.promptText).Append(')');
        if (o is GButton button && button.mode != ButtonMode.Common) b.Append(button.selected ? " [x]" : " [ ]");
        if (o is GLoader loader && !string.IsNullOrEmpty(Picture(loader))) b.Append(" <").Append(Picture(loader)).Append('>');
        if ((o is GButton || o is GLabel) && o.asCom.GetChild("icon") is GLoader icon && !string.IsNullOrEmpty(Picture(icon)))
            b.Append(" <").Append(Picture(icon)).Append('>');
        if (o is GProgressBar bar) b.Append(' ').Append(bar.value).Append('/').Append(bar.max);
        if (o is GList list) b.Append(" (").Append(list.numChildren).Append(" items)");
        if (o is GComponent com)
        {
            foreach (var c in com.Controllers)
                if (!(o is GButton && c.name == "button")) b.Append(" [").Append(c.name).Append('=').Append(c.selectedPage).Append(']');
            var playing = com.Transitions.Where(t => t.playing).Select(t => t.name).ToList();
            if (playing.Count > 0) b.Append(" (playing ").Append(string.Join(",", playing)).Append(')');
        }
        if (!o.enabled) b.Append(" (disabled)");
        if (o.grayed) b.Append(" (grayed)");
        return b.ToString();
    }

    /// <summary>What a loader shows: its URL, or the name of the texture code gave it (downloads are named by their URL).</summary>
    static string Picture(GLoader l) => !string.IsNullOrEmpty(l.url) ? l.url : l.texture?.nativeTexture?.name;

    static string Kind(GObject o) => o switch
    {
        GList _ => "List",
        GTextInput _ => "Input",
        GRichTextField _ => "RichText",
        GTextField _ => "Text",
        GButton b => b.mode == ButtonMode.Check ? "Check" : b.mode == ButtonMode.Radio ? "Radio" : "Button",
        GLabel _ => "Label",
        GProgressBar _ => "Progress",
        GComponent _ => "Component",
        GLoader _ => "Loader",
        GMovieClip _ => "Clip",
        GGraph _ => "Graph",
        GImage _ => "Image",
        _ => "Object",
    };

    /// <summary>The whole screen; with tips, the tips seen since the last print are listed (and forgotten).</summary>
    public static string Render(bool withTips)
    {
        var b = new StringBuilder();
        foreach (var item in Items()) b.Append(' ', item.Depth * 2).AppendLine(item.Line);
        if (withTips)
        {
            foreach (var tip in tips) b.Append("tip: ").AppendLine(tip);
            tips.Clear();
            var eggs = UnityEngine.Object.FindObjectOfType<JiDanClickController>();
            var taps = Tappable().Select(t => t.label + (EggIndex(eggs, t.go) >= 0 && eggs.MaterialBroken != null
                && t.go.GetComponentInChildren<SkinnedMeshRenderer>()?.sharedMaterial == eggs.MaterialBroken ? " (cracked)" : "")).ToList();
            if (taps.Count > 0) b.Append("tap: ").AppendLine(string.Join(", ", taps));
        }
        var fix = Input.location.lastData;
        b.AppendFormat("gps: {0:F6},{1:F6}", fix.latitude, fix.longitude);
        var here = Global.LocationManager != null ? Global.LocationManager.currentLocation : null;
        if (here != null) b.AppendFormat("  map: {0:F6},{1:F6}", here.latitude, here.longitude);
        var scenes = new[] { "KoalaGoApp", "MapScene", "GameHUD", "ARScene" }.Where(s => SceneManager.GetSceneByName(s).isLoaded);
        b.Append("  scenes: ").AppendLine(string.Join(", ", scenes));
        return b.ToString();
    }

    /// <summary>
    /// The shown object a command names: "name" or a path "a/b/name" whose segments are names of shown
    /// ancestors in order; failing a name, the text shown. The topmost match wins (the screen UI is above the
    /// world panels, later children above earlier ones); accept filters the kind.
    /// </summary>
    public static GObject Find(string spec, Func<GObject, bool> accept)
    {
        var segments = spec.Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (segments.Length == 0) return null;
        var items = Items().Where(i => i.Obj != null && accept(i.Obj)).ToList();
        var found = items.Where(i => PathMatches(i.Path.Split('/'), segments)).ToList();
        if (found.Count == 0 && segments.Length == 1)
            found = items.Where(i => i.Obj.text == spec).ToList();
        return (found.LastOrDefault(i => !i.InWorld) ?? found.LastOrDefault())?.Obj;
    }

    static bool PathMatches(string[] path, string[] segments)
    {
        if (path[path.Length - 1] != segments[segments.Length - 1]) return false;
        int k = 0;
        for (int i = 0; i < path.Length - 1 && k < segments.Length - 1; i++)
            if (path[i] == segments[k]) k++;
        return k == segments.Length - 1;
    }

    /// <summary>True when a tap reaches the object (it and its parents are enabled and touchable).</summary>
    public static bool Reachable(GObject o)
    {
        for (; o != null; o = o.parent)
            if (!o.enabled || !o.touchable) return false;
        return true;
    }

    public static bool Clickable(GObject o) => o is GButton || !o.onClick.isEmpty || o.parent is GList;

    /// <summary>The world panels shown: those under the scenes' active objects (the map's points).</summary>
    static IEnumerable<UIPanel> Panels() =>
        World().SelectMany(g => g.GetComponents<UIPanel>()).Where(p => p.isActiveAndEnabled);

    /// <summary>Active objects of the scenes, depth-first.</summary>
    static IEnumerable<GameObject> World()
    {
        Scenes.Roots.RemoveAll(r => r == null);
        return Scenes.Roots.ToArray().Where(r => r.transform.parent == null && r.activeInHierarchy)
            .SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
    }

    /// <summary>The objects a tap does something to (click handlers, eggs), labelled name or name#k when the name repeats.</summary>
    public static List<(string label, GameObject go)> Tappable()
    {
        var eggs = UnityEngine.Object.FindObjectOfType<JiDanClickController>();
        var list = World().Where(g => g.GetComponents<IPointerClickHandler>().Length > 0 || EggIndex(eggs, g) >= 0).ToList();
        return list.Select(g =>
        {
            var same = list.Where(x => x.name == g.name).ToList();
            return (same.Count > 1 ? g.name + "#" + (same.IndexOf(g) + 1) : g.name, g);
        }).ToList();
    }

    /// <summary>JiDanClickController.PlayIndex's index for an egg (0 left, 1 middle, 2 right), or -1.</summary>
    public static int EggIndex(JiDanClickController eggs, GameObject g)
    {
        if (eggs == null) return -1;
        if (eggs.AnimatorLeft != null && eggs.AnimatorLeft.gameObject == g) return 0;
        if (eggs.AnimatorMid != null && eggs.AnimatorMid.gameObject == g) return 1;
        if (eggs.AnimatorRight != null && eggs.AnimatorRight.gameObject == g) return 2;
        return -1;
    }
}
