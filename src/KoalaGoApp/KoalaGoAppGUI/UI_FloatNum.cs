/*
 * Wraps the FloatNum item of the KoalaGoAppGUI package as a component and, once its layout is
 * built, exposes the text field at child index 0 as m_puls.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_FloatNum : GComponent
    {
        public const string URL = "ui://nbkfkx56g1ddeo";
        
        public GTextField m_puls;
        
        public static UI_FloatNum CreateInstance()
        {
            return ((UI_FloatNum)(UIPackage.CreateObject("KoalaGoAppGUI", "FloatNum")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_puls = ((GTextField)(this.GetChildAt(0)));
        }
    }
}
