// Stand-in for FairyGUI's GList, not the real library: items are created from the default item
// (or the item provider's URL) and reused through a pool; numItems creates/renders them; a click
// on an item updates the selection (kept on button items) and fires onClickItem with the item as
// data. A virtual list here simply holds every item as a child.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);
    public delegate string ListItemProvider(int index);

    public enum ListSelectionMode { Single, Multiple, Multiple_SingleClick, None }

    public class GList : GComponent
    {
        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public ListItemProvider itemProvider;
        public ListSelectionMode selectionMode = ListSelectionMode.Single;
        public readonly EventListener onClickItem;
        readonly Dictionary<string, Stack<GObject>> pool = new Dictionary<string, Stack<GObject>>();
        readonly ScrollPane _scrollPane;
        bool isVirtual;
        int virtualCount;

        public GList()
        {
            onClickItem = new EventListener(this, "onClickItem");
            _scrollPane = new ScrollPane(this);
        }

        public override ScrollPane scrollPane { get { return _scrollPane; } }

        public void SetVirtual() { isVirtual = true; }
        /// <summary>
        /// This stub keeps no loop mode, so this does the same as SetVirtual; in FairyGUI the
        /// virtual list wraps around endlessly.
        /// </summary>
        public void SetVirtualAndLoop() { isVirtual = true; }

        /// <summary>Every item is a child here, so a child's index is its item index.</summary>
        public int ChildIndexToItemIndex(int index) { return index; }

        public override GObject AddChildAt(GObject child, int index)
        {
            if (child is GButton button) { button.selected = false; button.changeStateOnClick = false; }
            return base.AddChildAt(child, index);
        }

        public GObject GetFromPool(string url)
        {
            if (string.IsNullOrEmpty(url)) url = defaultItem;
            if (url != null && pool.TryGetValue(url, out var stack) && stack.Count > 0) return stack.Pop();
            return UIPackage.CreateObjectFromURL(url);
        }

        public GObject AddItemFromPool() { return AddItemFromPool(null); }
        public GObject AddItemFromPool(string url) { var item = GetFromPool(url); return item == null ? null : AddChild(item); }

        public void RemoveChildToPoolAt(int index) { ReturnToPool(RemoveChildAt(index)); }
        public void RemoveChildToPool(GObject child) { ReturnToPool(RemoveChild(child)); }
        public void RemoveChildrenToPool() { RemoveChildrenToPool(0, -1); }

        public void RemoveChildrenToPool(int beginIndex, int endIndex)
        {
            if (endIndex < 0 || endIndex >= numChildren) endIndex = numChildren - 1;
            for (int i = endIndex; i >= beginIndex; i--) RemoveChildToPoolAt(i);
        }

        void ReturnToPool(GObject obj)
        {
            string url = obj.resourceURL ?? string.Empty;
            if (!pool.TryGetValue(url, out var stack)) pool[url] = stack = new Stack<GObject>();
            stack.Push(obj);
        }

        /// <summary>Setting creates or pools items so that there are that many, then renders each of them.</summary>
        public int numItems
        {
            get { return isVirtual ? virtualCount : numChildren; }
            set
            {
                virtualCount = value;
                for (int i = 0; i < value; i++)
                {
                    string url = itemProvider != null ? itemProvider(i) ?? defaultItem : null;
                    if (i < numChildren)
                    {
                        if (url == null || GetChildAt(i).resourceURL == url) continue;
                        RemoveChildToPoolAt(i);
                    }
                    var item = GetFromPool(url);
                    if (item == null) { virtualCount = i; break; }
                    AddChildAt(item, i);
                }
                RemoveChildrenToPool(virtualCount, -1);
                if (itemRenderer != null)
                    for (int i = 0; i < virtualCount; i++) itemRenderer(i, GetChildAt(i));
            }
        }

        /// <summary>Index of the first selected (button) item, or -1.</summary>
        public int selectedIndex
        {
            get
            {
                for (int i = 0; i < numChildren; i++)
                    if (GetChildAt(i) is GButton b && b.selected) return i;
                return -1;
            }
            set
            {
                // In a Multiple mode the earlier selections stay in this stub, while FairyGUI
                // clears them before selecting the new index.
                if (value >= 0 && value < numChildren) AddSelection(value, false);
                else ClearSelection();
            }
        }

        public List<int> GetSelection()
        {
            var result = new List<int>();
            for (int i = 0; i < numChildren; i++)
                if (GetChildAt(i) is GButton b && b.selected) result.Add(i);
            return result;
        }

        /// <summary>
        /// In this stub, scrollItToView is ignored; FairyGUI scrolls the selected item into view
        /// when it is true.
        /// </summary>
        public void AddSelection(int index, bool scrollItToView)
        {
            if (selectionMode == ListSelectionMode.None) return;
            if (selectionMode == ListSelectionMode.Single) ClearSelection();
            if (GetChildAt(index) is GButton b) b.selected = true;
        }

        public void RemoveSelection(int index)
        {
            if (GetChildAt(index) is GButton b) b.selected = false;
        }

        public void ClearSelection()
        {
            for (int i = 0; i < numChildren; i++)
                if (GetChildAt(i) is GButton b) b.selected = false;
        }

        public void SelectNone() { ClearSelection(); }

        internal void ClickItem(GObject item, EventContext context)
        {
            if (item is GButton b && selectionMode != ListSelectionMode.None)
            {
                if (selectionMode == ListSelectionMode.Multiple_SingleClick) b.selected = !b.selected;
                else if (!b.selected) { ClearSelection(); b.selected = true; }
            }
            onClickItem.Call(item);
        }
    }
}
