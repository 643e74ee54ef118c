namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A tag button; its title is the tag name.
    /// </summary>
    public class UI_TagListItemEdit2 : GButton
    {
        public const string URL = "ui://nbkfkx56btcxc3";
        
        public static UI_TagListItemEdit2 CreateInstance()
        {
            return ((UI_TagListItemEdit2)(UIPackage.CreateObject("KoalaGoAppGUI", "TagListItemEdit2")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
