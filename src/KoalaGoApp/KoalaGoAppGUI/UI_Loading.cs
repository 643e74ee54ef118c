/*
 * Wraps the Loading item as a component exposing transition 0 as m_Loading. UI_LoadingPage embeds
 * one of these as its m_LoadingCircle child.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_Loading : GComponent
    {
        public const string URL = "ui://nbkfkx56swzqbo";
        
        public Transition m_Loading;
        
        public static UI_Loading CreateInstance()
        {
            return ((UI_Loading)(UIPackage.CreateObject("KoalaGoAppGUI", "Loading")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Loading = this.GetTransitionAt(0);
        }
    }
}
