namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A full-screen cover used between pages. No part of it is bound.
    /// </summary>
    public class UI_TransitionPage : GComponent
    {
        public const string URL = "ui://nbkfkx56spn7cb";
        
        public static UI_TransitionPage CreateInstance()
        {
            return ((UI_TransitionPage)(UIPackage.CreateObject("KoalaGoAppGUI", "TransitionPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
