/*
 * Wraps the KLright item as a component whose single bound member is transition 0, held in
 * m_right. It mirrors UI_KLleft, which binds m_left in the same way.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_KLright : GComponent
    {
        public const string URL = "ui://nbkfkx56kmrleg";
        
        public Transition m_right;
        
        public static UI_KLright CreateInstance()
        {
            return ((UI_KLright)(UIPackage.CreateObject("KoalaGoAppGUI", "KLright")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_right = this.GetTransitionAt(0);
        }
    }
}
