/*
 * Binds the ShottingEffect item to typed fields: once the base has built the item,
 * ConstructFromXML stores children 1 and 2 and controller 0 by position.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The aiming effect over the koala in AR mode; the button opens the box.
    /// </summary>
    public class UI_ShottingEffect : GComponent
    {
        public const string URL = "ui://nbkfkx56bpyufi";
        
        public GImage m_CaptureProgress;
        
        public GButton m_KoalaTouchButton;
        
        public Controller m_MiaoZhunQi;
        
        public static UI_ShottingEffect CreateInstance()
        {
            return ((UI_ShottingEffect)(UIPackage.CreateObject("KoalaGoAppGUI", "ShottingEffect")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_CaptureProgress = ((GImage)(this.GetChildAt(1)));
            this.m_KoalaTouchButton = ((GButton)(this.GetChildAt(2)));
            // Controllers are counted separately from children, so index 0 here is the component's
            // first controller, not child 0.
            this.m_MiaoZhunQi = this.GetControllerAt(0);
        }
    }
}
