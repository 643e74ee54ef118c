namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A tag button; its title is the tag name.
    /// </summary>
    public class UI_TagListItem3 : GButton
    {
        public const string URL = "ui://nbkfkx56vkz6f6";
        
        public static UI_TagListItem3 CreateInstance()
        {
            return ((UI_TagListItem3)(UIPackage.CreateObject("KoalaGoAppGUI", "TagListItem3")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
