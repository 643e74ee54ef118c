using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// The page stack of the interface. Push shows a page on top of GRoot and remembers its back button; the
/// back key (KeyListener) pops the top page by clicking that button, so the page's own close handler
/// runs (animations, Global.RemovePage). A page pushed without a back button, or whose back button is
/// hidden or disabled, keeps the back key.
/// </summary>
public static class Navigation
{
    private class Entry
    {
        public GObject page;
        public GButton backButton;
    }

    private static readonly List<Entry> stack = new List<Entry>();

    public static void Push(GComponent page, GButton backButton = null)
    {
        Remove(page);
        stack.Add(new Entry { page = page, backButton = backButton });
        GRoot.inst.AddChild(page);
    }

    public static void Pop()
    {
        // Pages taken off the screen without Global.RemovePage leave no entry behind.
        stack.RemoveAll(o => o.page.isDisposed || !o.page.onStage);
        if (stack.Count == 0)
            return;

        var button = stack[stack.Count - 1].backButton;
        if (button != null && button.visible && button.enabled)
            button.onClick.Call();
    }

    /// <summary>Drops the page's entry (Global.RemovePage).</summary>
    public static void Remove(GObject page)
    {
        stack.RemoveAll(o => o.page == page);
    }

    public static void Clear()
    {
        stack.Clear();
    }
}
