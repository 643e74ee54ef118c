namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The last cell of the tag list, which opens the tag editor.
    /// </summary>
    public class UI_TagListItemAdd : GButton
    {
        public const string URL = "ui://nbkfkx56nqfjc5";
        
        public static UI_TagListItemAdd CreateInstance()
        {
            return ((UI_TagListItemAdd)(UIPackage.CreateObject("KoalaGoAppGUI", "TagListItemAdd")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
