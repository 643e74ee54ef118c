/*
 * Wraps the KLleft item as a component whose single bound member is transition 0, held in m_left.
 * It mirrors UI_KLright, which binds m_right in the same way.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_KLleft : GComponent
    {
        public const string URL = "ui://nbkfkx56kmrlef";
        
        public Transition m_left;
        
        public static UI_KLleft CreateInstance()
        {
            return ((UI_KLleft)(UIPackage.CreateObject("KoalaGoAppGUI", "KLleft")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_left = this.GetTransitionAt(0);
        }
    }
}
