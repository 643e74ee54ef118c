/*
 * Binds the WaveEffect item: ConstructFromXML keeps its first controller as m_YanSe and binds no
 * children.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A ring wave effect; YanSe picks its colour.
    /// </summary>
    public class UI_WaveEffect : GComponent
    {
        public const string URL = "ui://nbkfkx56pzpi2d";
        
        public Controller m_YanSe;
        
        public static UI_WaveEffect CreateInstance()
        {
            return ((UI_WaveEffect)(UIPackage.CreateObject("KoalaGoAppGUI", "WaveEffect")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Each instance binds its own controller, so the two wave effects on StartPage can be
            // switched separately.
            this.m_YanSe = this.GetControllerAt(0);
        }
    }
}
