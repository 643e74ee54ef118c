/*
 * Binds the TagListItemEdit button item: after the base GButton setup, ConstructFromXML keeps
 * child 2 as m_DelButton.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// A tag of the profile with its delete button.
    /// </summary>
    public class UI_TagListItemEdit : GButton
    {
        public const string URL = "ui://nbkfkx56m03ec2";
        
        public GButton m_DelButton;
        
        public static UI_TagListItemEdit CreateInstance()
        {
            return ((UI_TagListItemEdit)(UIPackage.CreateObject("KoalaGoAppGUI", "TagListItemEdit")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 and 1 are not bound. The delete button must stay the third child for this
            // cast to hold.
            this.m_DelButton = ((GButton)(this.GetChildAt(2)));
        }
    }
}
