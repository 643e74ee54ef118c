namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A shop list row. No part of it is bound.
    /// </summary>
    public class UI_ShopListItem : GComponent
    {
        public const string URL = "ui://nbkfkx56k8kl3w";
        
        public static UI_ShopListItem CreateInstance()
        {
            return ((UI_ShopListItem)(UIPackage.CreateObject("KoalaGoAppGUI", "ShopListItem")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
