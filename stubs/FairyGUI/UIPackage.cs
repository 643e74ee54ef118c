// Stand-in for FairyGUI's UIPackage, PackageItem, UIObjectFactory and FairyGUI.Utils.XML, not the
// real library. A package is one XML description file (format: /tmp/contract.md, "FairyGUI package
// description format"); CreateObject builds a component from it: controllers, children in index
// order (child components recursively), transitions, then ConstructFromXML once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FairyGUI.Utils
{
    /// <summary>One element of the package description.</summary>
    public class XML
    {
        readonly XElement element;
        public XML(XElement element) { this.element = element; }
        public string name { get { return element.Name.LocalName; } }
        public string GetAttribute(string attrName, string defValue = null) { return (string)element.Attribute(attrName) ?? defValue; }
        public IEnumerable<XML> Elements(string selector) { return element.Elements(selector).Select(e => new XML(e)); }
        internal XElement Element { get { return element; } }
    }
}

namespace FairyGUI
{
    using FairyGUI.Utils;

    public class PackageItem
    {
        public UIPackage owner { get; internal set; }
        public string id { get; internal set; }
        public string name { get; internal set; }
        /// <summary>"Button", "Label", "ProgressBar"... or null for a plain component.</summary>
        public string extension { get; internal set; }
        public UIObjectFactory.GComponentCreator extensionCreator;
        public XML xml { get; internal set; }
        public string url { get { return "ui://" + owner.id + id; } }
    }

    public class UIObjectFactory
    {
        public delegate GComponent GComponentCreator();
        static readonly Dictionary<string, GComponentCreator> extensions = new Dictionary<string, GComponentCreator>();

        public static void SetPackageItemExtension(string url, Type type)
        {
            SetPackageItemExtension(url, () => (GComponent)Activator.CreateInstance(type));
        }

        public static void SetPackageItemExtension(string url, GComponentCreator creator)
        {
            extensions[url] = creator;
            var pi = UIPackage.GetItemByURL(url);
            if (pi != null) pi.extensionCreator = creator;
        }

        /// <summary>The item's creator, else the registered one, else the class of its extension.</summary>
        internal static GComponent NewObject(PackageItem pi)
        {
            var creator = pi.extensionCreator;
            if (creator == null) extensions.TryGetValue(pi.url, out creator);
            if (creator != null) return creator();
            // Only these three extensions get their own class in this stub, and any other
            // extension becomes a plain GComponent; FairyGUI also builds its own classes for
            // extensions such as ComboBox, Slider and ScrollBar.
            switch (pi.extension)
            {
                case "Button": return new GButton();
                case "Label": return new GLabel();
                case "ProgressBar": return new GProgressBar();
                default: return new GComponent();
            }
        }
    }

    public class UIPackage
    {
        static readonly List<UIPackage> packages = new List<UIPackage>();
        readonly Dictionary<string, PackageItem> itemsById = new Dictionary<string, PackageItem>();
        public string id { get; private set; }
        public string name { get; private set; }
        public IEnumerable<PackageItem> items { get { return itemsById.Values; } }

        /// <summary>Loads a package description file (once per package id).</summary>
        public static UIPackage AddPackage(string descFilePath)
        {
            // This stub reads a single XML description file, whereas FairyGUI's AddPackage loads
            // the package's binary description asset from the given path.
            var root = XDocument.Load(descFilePath).Root;
            var pkg = new UIPackage { id = (string)root.Attribute("id"), name = (string)root.Attribute("name") };
            var existing = packages.Find(p => p.id == pkg.id);
            if (existing != null) return existing;
            foreach (var e in root.Elements("component"))
            {
                var pi = new PackageItem
                {
                    owner = pkg, id = (string)e.Attribute("id"), name = (string)e.Attribute("name"),
                    extension = (string)e.Attribute("extention") ?? (string)e.Attribute("extension"), xml = new XML(e)
                };
                pkg.itemsById[pi.id] = pi;
            }
            packages.Add(pkg);
            return pkg;
        }

        public static UIPackage GetByName(string name) { return packages.Find(p => p.name == name); }
        public static UIPackage GetById(string id) { return packages.Find(p => p.id == id); }

        public PackageItem GetItem(string itemId) { itemsById.TryGetValue(itemId, out var pi); return pi; }
        public PackageItem GetItemByName(string resName) { return itemsById.Values.FirstOrDefault(p => p.name == resName); }

        /// <summary>"ui://" + package id + item id; null when no loaded package has it.</summary>
        public static PackageItem GetItemByURL(string url)
        {
            if (url == null || !url.StartsWith("ui://")) return null;
            string rest = url.Substring(5);
            foreach (var p in packages)
                if (rest.StartsWith(p.id))
                {
                    var pi = p.GetItem(rest.Substring(p.id.Length));
                    if (pi != null) return pi;
                }
            return null;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            var pi = GetByName(pkgName)?.GetItemByName(resName);
            if (pi == null) UnityEngine.Debug.LogError("FairyGUI: no resource " + pkgName + "/" + resName);
            return pi == null ? null : Build(pi);
        }

        public static GObject CreateObjectFromURL(string url)
        {
            var pi = GetItemByURL(url);
            if (pi == null) UnityEngine.Debug.LogError("FairyGUI: no resource " + url);
            return pi == null ? null : Build(pi);
        }

        static GComponent Build(PackageItem pi)
        {
            var com = UIObjectFactory.NewObject(pi);
            com.packageItem = pi;
            XElement x = pi.xml.Element;
            ApplySize(com, x);
            foreach (var c in x.Elements("controller"))
            {
                var pages = ((string)c.Attribute("pages") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
                var ctrl = new Controller((string)c.Attribute("name") ?? "", pages, Int(c, "selected", 0));
                foreach (var a in c.Elements("action"))
                    if ((string)a.Attribute("type") == "play_transition")
                        ctrl.actions.Add(new Controller.PlayAction
                        {
                            transition = (string)a.Attribute("transition"),
                            toPages = ((string)a.Attribute("toPage") ?? "").Split(','),
                            fromPages = ((string)a.Attribute("fromPage"))?.Split(',')
                        });
                com.AddController(ctrl);
            }
            var list = x.Element("displayList");
            if (list != null)
            {
                var built = new List<KeyValuePair<GObject, string>>();
                foreach (var e in list.Elements())
                {
                    var child = CreateChild(pi.owner, e);
                    com.AddChild(child);
                    built.Add(new KeyValuePair<GObject, string>(child, (string)e.Attribute("group")));
                    if (e.Attribute("gear") != null) GearDisplay(com, child, (string)e.Attribute("gear"));
                }
                foreach (var b in built)
                    if (b.Value != null) b.Key.group = com.GetChild(b.Value) as GGroup;
            }
            foreach (var t in x.Elements("transition"))
            {
                var tr = new Transition(com) { name = (string)t.Attribute("name") ?? "", totalDuration = Float(t, "duration", 0) };
                foreach (var l in t.Elements("label")) tr.AddLabel((string)l.Attribute("name"), Float(l, "time", 0));
                com.AddTransition(tr);
                if ((string)t.Attribute("autoPlay") == "true") tr.autoPlay = true;
            }
            com.ConstructExtension(pi.xml);
            com.ConstructFromXML(pi.xml);
            return com;
        }

        /// <summary>A display gear "Controller:page,page": the child shows only on those pages of its parent's controller.</summary>
        static void GearDisplay(GComponent com, GObject child, string gear)
        {
            var parts = gear.Split(':');
            var ctrl = com.GetController(parts[0]);
            var pages = parts[1].Split(',');
            EventCallback0 apply = () => child.gearHidden = Array.IndexOf(pages, ctrl.selectedIndex.ToString()) < 0;
            ctrl.onChanged.Add(apply);
            apply();
        }

        static GObject CreateChild(UIPackage pkg, XElement e)
        {
            GObject obj;
            switch (e.Name.LocalName)
            {
                case "component":
                    string src = (string)e.Attribute("src");
                    var item = src == null ? null : src.StartsWith("ui://") ? GetItemByURL(src) : pkg.GetItem(src);
                    if (src != null && item == null) throw new InvalidOperationException("FairyGUI: no component " + src + " in package " + pkg.name);
                    obj = item != null ? Build(item) : new GComponent();
                    break;
                case "graph": obj = new GGraph(); break;
                case "image": obj = new GImage(); break;
                case "text": obj = new GTextField(); break;
                case "richtext": obj = new GRichTextField(); break;
                case "input": obj = new GTextInput { promptText = (string)e.Attribute("prompt") }; break;
                case "loader": obj = new GLoader(); break;
                case "group": obj = new GGroup(); break;
                case "movieclip": obj = new GMovieClip(); break;
                case "list":
                    var gl = new GList { defaultItem = (string)e.Attribute("defaultItem") };
                    if (e.Attribute("selectionMode") != null) gl.selectionMode = Enum.Parse<ListSelectionMode>((string)e.Attribute("selectionMode"));
                    foreach (var it in e.Elements("item"))
                    {
                        var io = gl.GetFromPool((string)it.Attribute("url"));
                        if (io == null) continue;
                        ApplyCommon(io, it);
                        gl.AddChild(io);
                    }
                    obj = gl;
                    break;
                default: throw new InvalidOperationException("FairyGUI: unknown element <" + e.Name.LocalName + ">");
            }
            ApplyCommon(obj, e);
            return obj;
        }

        static void ApplyCommon(GObject obj, XElement e)
        {
            if (e.Attribute("name") != null) obj.name = (string)e.Attribute("name");
            if (e.Attribute("text") != null) obj.text = (string)e.Attribute("text");
            if (e.Attribute("icon") != null) obj.icon = (string)e.Attribute("icon");
            if ((string)e.Attribute("visible") == "false") obj.visible = false;
            ApplySize(obj, e);
        }

        static void ApplySize(GObject obj, XElement e)
        {
            obj.SetXY(Float(e, "x", obj.x), Float(e, "y", obj.y));
            obj.SetSize(Float(e, "width", obj.width), Float(e, "height", obj.height));
        }

        static float Float(XElement e, string attr, float def)
        {
            var a = (string)e.Attribute(attr);
            return a == null ? def : float.Parse(a, CultureInfo.InvariantCulture);
        }

        static int Int(XElement e, string attr, int def)
        {
            var a = (string)e.Attribute(attr);
            return a == null ? def : int.Parse(a, CultureInfo.InvariantCulture);
        }
    }
}
