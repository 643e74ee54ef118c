/*
 * Wraps the KnapsackPage item as a page with a back button and a GList named m_CellList.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_KnapsackPage : GComponent
    {
        public const string URL = "ui://nbkfkx56rzbyjhm";
        
        public GButton m_ButtonKnapsackBack;
        
        public GList m_CellList;
        
        public static UI_KnapsackPage CreateInstance()
        {
            return ((UI_KnapsackPage)(UIPackage.CreateObject("KoalaGoAppGUI", "KnapsackPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 and 1 stay unbound, so the back button must remain third and the list
            // fourth in the layout's child order.
            this.m_ButtonKnapsackBack = ((GButton)(this.GetChildAt(2)));
            this.m_CellList = ((GList)(this.GetChildAt(3)));
        }
    }
}
