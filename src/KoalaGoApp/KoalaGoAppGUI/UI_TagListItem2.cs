namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A tag button; its title is the tag name.
    /// </summary>
    public class UI_TagListItem2 : GButton
    {
        public const string URL = "ui://nbkfkx56vkz6f5";
        
        public static UI_TagListItem2 CreateInstance()
        {
            return ((UI_TagListItem2)(UIPackage.CreateObject("KoalaGoAppGUI", "TagListItem2")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
