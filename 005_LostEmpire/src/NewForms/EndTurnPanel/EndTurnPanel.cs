/*
 * Window that shows turn-calculation progress; it is built from an XML layout and placed at a
 * given screen position. It registers one handler for the begin, progress and end turn-calculation
 * events, and that handler hides the panel on each of them. The progress bar runs from 0 to 100.
 */
using GameUI;
using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.EndTurnPanel
{
    class EndTurnPanel : Window 
    {
        private Image endTurnPanel;
        private ProgressBar pbTurnProgress;
        private Label labelHeading;
        private Label lblProgress;
        
        /// <summary>
        /// Each cast throws if a named control is missing or has another type; the constructor
        /// calls this before touching any control.
        /// </summary>
        private void ReadControls()
        {
            endTurnPanel = (Image)controls["endTurnPanel"];
            pbTurnProgress = (ProgressBar)controls["pbTurnProgress"];
            labelHeading = (Label)controls["LabelHeading"];
            lblProgress = (Label)controls["lblProgress"];
        }
        
        public EndTurnPanel(Player player, Gui gui, float x, float y)
            : base(player, gui, "Configuration\\Interface\\endturnpanel.xml")
        {
            ReadControls();

            GameEventsManager.Instance.Register(GameEvents.turnCalc_Begin, TurnEventsHandler);
            GameEventsManager.Instance.Register(GameEvents.turnCalc_End, TurnEventsHandler);
            GameEventsManager.Instance.Register(GameEvents.turnCalc_Progress, TurnEventsHandler);

            pbTurnProgress.MinProgress = 0;
            pbTurnProgress.MaxProgress = 100;
            Visible = false;
            endTurnPanel.X = x;
            endTurnPanel.Y = y;
        }
        public void TurnEventsHandler(GameEvents gameEvent, object data)
        {
            Visible = false;
        }
        public override string GadgetAdressPrefix
        {
            get { return "EndTurnPanel"; }
        }
    }
}
