/*
 * Binds the VipPage item of the KoalaGoAppGUI package to typed fields. CreateInstance asks
 * UIPackage for it. ConstructFromXML lets the base build the page, then stores children 1 to 16 by
 * position and leaves child 0 unbound. The fields are null until that has run.
 */
namespace KoalaGoApp.KoalaGoAppGUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    
    /// <summary>
    /// The privilege page: level, the four privilege bars and two invitation tickets.
    /// </summary>
    public class UI_VipPage : GComponent
    {
        public const string URL = "ui://nbkfkx56dipkab";
        
        public GButton m_BackButton;
        
        public GTextField m_LevelLabel;
        
        public UI_ProgressBarVip m_ProcessCipher;
        
        public GTextField m_LabelCipher;
        
        public UI_ProgressBarVip m_ProcessFatigue;
        
        public GTextField m_LabelFatigue;
        
        public UI_ProgressBarVip m_ProcessRedBag;
        
        public GTextField m_LabelRedBag;
        
        public UI_ProgressBarVip m_ProcessDistance;
        
        public GTextField m_LabelDistance;
        
        public GTextField m_TicketLabel1;
        
        public GTextField m_TicketState1;
        
        public GButton m_TicketButton1;
        
        public GTextField m_TicketLabel2;
        
        public GTextField m_TicketState2;
        
        public GButton m_TichetButton2;
        
        public static UI_VipPage CreateInstance()
        {
            return ((UI_VipPage)(UIPackage.CreateObject("KoalaGoAppGUI", "VipPage")));
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_BackButton = ((GButton)(this.GetChildAt(1)));
            this.m_LevelLabel = ((GTextField)(this.GetChildAt(2)));
            // Each privilege bar is cast to UI_ProgressBarVip, so that child must be created as
            // that class. Each bar is directly followed by its text: 3 and 4, 5 and 6, 7 and 8, 9
            // and 10.
            this.m_ProcessCipher = ((UI_ProgressBarVip)(this.GetChildAt(3)));
            this.m_LabelCipher = ((GTextField)(this.GetChildAt(4)));
            this.m_ProcessFatigue = ((UI_ProgressBarVip)(this.GetChildAt(5)));
            this.m_LabelFatigue = ((GTextField)(this.GetChildAt(6)));
            this.m_ProcessRedBag = ((UI_ProgressBarVip)(this.GetChildAt(7)));
            this.m_LabelRedBag = ((GTextField)(this.GetChildAt(8)));
            this.m_ProcessDistance = ((UI_ProgressBarVip)(this.GetChildAt(9)));
            this.m_LabelDistance = ((GTextField)(this.GetChildAt(10)));
            // The two tickets follow as label, state and button triples, at 11 to 13 and 14 to 16.
            // A child inserted anywhere before them shifts all these positions.
            this.m_TicketLabel1 = ((GTextField)(this.GetChildAt(11)));
            this.m_TicketState1 = ((GTextField)(this.GetChildAt(12)));
            this.m_TicketButton1 = ((GButton)(this.GetChildAt(13)));
            this.m_TicketLabel2 = ((GTextField)(this.GetChildAt(14)));
            this.m_TicketState2 = ((GTextField)(this.GetChildAt(15)));
            // m_TichetButton2 is the second ticket's button, the counterpart of m_TicketButton1.
            this.m_TichetButton2 = ((GButton)(this.GetChildAt(16)));
        }
    }
}
