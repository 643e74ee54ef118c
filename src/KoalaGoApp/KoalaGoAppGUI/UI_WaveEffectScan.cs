namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A scanning wave effect. No part of it is bound.
    /// </summary>
    public class UI_WaveEffectScan : GComponent
    {
        public const string URL = "ui://nbkfkx56hvkmaz";
        
        public static UI_WaveEffectScan CreateInstance()
        {
            return ((UI_WaveEffectScan)(UIPackage.CreateObject("KoalaGoAppGUI", "WaveEffectScan")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
