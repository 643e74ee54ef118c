/*
 * Wraps the GradientPage item as a component whose only bound member is the transition at index 0,
 * stored in m_JianBian. Callers play that transition to animate the page.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_GradientPage : GComponent
    {
        public const string URL = "ui://nbkfkx56nvxcjhd";
        
        public Transition m_JianBian;
        
        public static UI_GradientPage CreateInstance()
        {
            return ((UI_GradientPage)(UIPackage.CreateObject("KoalaGoAppGUI", "GradientPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_JianBian = this.GetTransitionAt(0);
        }
    }
}
