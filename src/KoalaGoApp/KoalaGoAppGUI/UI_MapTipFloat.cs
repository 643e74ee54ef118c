/*
 * Wraps the MapTipFloat item as a component that holds a UI_FloatNum at child 0 and one
 * transition.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    public class UI_MapTipFloat : GComponent
    {
        public const string URL = "ui://nbkfkx56g1dden";
        
        public UI_FloatNum m_floating;
        
        public Transition m_floating_2;
        
        public static UI_MapTipFloat CreateInstance()
        {
            return ((UI_MapTipFloat)(UIPackage.CreateObject("KoalaGoAppGUI", "MapTipFloat")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // m_floating is the child component and m_floating_2 is the transition. The two fields
            // refer to different kinds of object despite the shared stem.
            this.m_floating = ((UI_FloatNum)(this.GetChildAt(0)));
            this.m_floating_2 = this.GetTransitionAt(0);
        }
    }
}
