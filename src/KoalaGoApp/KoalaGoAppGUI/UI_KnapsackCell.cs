/*
 * Wraps the KnapsackCell item as one cell, with a loader and a title field, bound after the base
 * layout is built.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_KnapsackCell : GComponent
    {
        public const string URL = "ui://nbkfkx56rzbyjho";
        
        public GLoader m_PropLoader;
        
        public GTextField m_Title;
        
        public static UI_KnapsackCell CreateInstance()
        {
            return ((UI_KnapsackCell)(UIPackage.CreateObject("KoalaGoAppGUI", "KnapsackCell")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is skipped. The loader sits at index 1 and the title text at index 2.
            this.m_PropLoader = ((GLoader)(this.GetChildAt(1)));
            this.m_Title = ((GTextField)(this.GetChildAt(2)));
        }
    }
}
