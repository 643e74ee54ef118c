namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A tag button; its title is the tag name.
    /// </summary>
    public class UI_TagListItem : GButton
    {
        public const string URL = "ui://nbkfkx56k8kl40";
        
        public static UI_TagListItem CreateInstance()
        {
            return ((UI_TagListItem)(UIPackage.CreateObject("KoalaGoAppGUI", "TagListItem")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
