/*
 * Shows a ranking box of up to ten players, with a name, score, war marker and shield on each row,
 * refreshed at the end of every turn calculation. The constructor binds named layout controls to
 * fields and groups them into four parallel lists indexed by row. It then registers TurnUpdate for
 * the turnCalc_End event and calls it once so the box is filled at once. TurnUpdate sizes the box
 * with SetNumberOfPlayers and then writes each sorted score into its row. Hovering over a name
 * raises ShowScore or HideScore with the score at that row's position in a freshly sorted list.
 */
using System;
using System.Collections.Generic;
using GameUI;
using ExcelLoader;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.NewForms.Scores
{
    internal class ScoreWindow : Window
    {
        /// <summary>
        /// Signature of ShowScore and HideScore, carrying the score of the row under the pointer.
        /// </summary>
        public delegate void ShowScoreHandler(PlayerScore score);

        private GameUI.Image frame;
        private GameUI.Label player1;
        private GameUI.Label player1Score;
        private GameUI.Label player2;
        private GameUI.Label player2Score;
        private GameUI.Label player3Score;
        private GameUI.Label player3;
        private GameUI.Label player4;
        private GameUI.Label player4Score;
        private GameUI.Label player5;
        private GameUI.Label player5Score;
        private GameUI.Label player6;
        private GameUI.Label player6Score;
        private GameUI.Label player7;
        private GameUI.Label player7Score;
        private GameUI.Label player8;
        private GameUI.Label player8Score;
        private GameUI.Label player9;
        private GameUI.Label player9Score;
        private GameUI.Label player10;
        private GameUI.Label player10Score;
        private GameUI.Image player1War;
        private GameUI.Image player2War;
        private GameUI.Image player3War;
        private GameUI.Image player4War;
        private GameUI.Image player5War;
        private GameUI.Image player6War;
        private GameUI.Image player7War;
        private GameUI.Image player8War;
        private GameUI.Image player9War;
        private GameUI.Image player10War;
        private GameUI.Image player1Shield;
        private GameUI.Image player2Shield;
        private GameUI.Image player3Shield;
        private GameUI.Image player4Shield;
        private GameUI.Image player5Shield;
        private GameUI.Image player6Shield;
        private GameUI.Image player7Shield;
        private GameUI.Image player8Shield;
        private GameUI.Image player9Shield;
        private GameUI.Image player10Shield;
        /// <summary>
        /// The frame's Y from the layout, read once in the constructor; SetNumberOfPlayers offsets
        /// from it, so repeated calls do not add up.
        /// </summary>
        private readonly float originalYPos;
        /// <summary>
        /// The four lists are parallel: index i holds the name, war image, shield and score
        /// controls of the i-th ranked player.
        /// </summary>
        private List<Label> playerLabels;
        private List<Image> playerWarImages;
        private List<Image> playerShieldImages;
        private List<Label> playerScore;

        /// <summary>
        /// Looks up each control by its layout name; name and score keys begin with 'Player' and
        /// war and shield keys with 'player', and each key must match the layout exactly.
        /// </summary>
        private void ReadControls()
        {
            this.frame = ((GameUI.Image)(controls["Frame"]));
            this.player1 = ((GameUI.Label)(controls["Player1"]));
            this.player1Score = ((GameUI.Label)(controls["Player1Score"]));
            this.player2 = ((GameUI.Label)(controls["Player2"]));
            this.player2Score = ((GameUI.Label)(controls["Player2Score"]));
            this.player3Score = ((GameUI.Label)(controls["Player3Score"]));
            this.player3 = ((GameUI.Label)(controls["Player3"]));
            this.player4 = ((GameUI.Label)(controls["Player4"]));
            this.player4Score = ((GameUI.Label)(controls["Player4Score"]));
            this.player5 = ((GameUI.Label)(controls["Player5"]));
            this.player5Score = ((GameUI.Label)(controls["Player5Score"]));
            this.player6 = ((GameUI.Label)(controls["Player6"]));
            this.player6Score = ((GameUI.Label)(controls["Player6Score"]));
            this.player7 = ((GameUI.Label)(controls["Player7"]));
            this.player7Score = ((GameUI.Label)(controls["Player7Score"]));
            this.player8 = ((GameUI.Label)(controls["Player8"]));
            this.player8Score = ((GameUI.Label)(controls["Player8Score"]));
            this.player9 = ((GameUI.Label)(controls["Player9"]));
            this.player9Score = ((GameUI.Label)(controls["Player9Score"]));
            this.player10 = ((GameUI.Label)(controls["Player10"]));
            this.player10Score = ((GameUI.Label)(controls["Player10Score"]));
            this.player1War = ((GameUI.Image)(controls["player1War"]));
            this.player2War = ((GameUI.Image)(controls["player2War"]));
            this.player3War = ((GameUI.Image)(controls["player3War"]));
            this.player4War = ((GameUI.Image)(controls["player4War"]));
            this.player5War = ((GameUI.Image)(controls["player5War"]));
            this.player6War = ((GameUI.Image)(controls["player6War"]));
            this.player7War = ((GameUI.Image)(controls["player7War"]));
            this.player8War = ((GameUI.Image)(controls["player8War"]));
            this.player9War = ((GameUI.Image)(controls["player9War"]));
            this.player10War = ((GameUI.Image)(controls["player10War"]));
            this.player1Shield = ((GameUI.Image)(controls["player1Shield"]));
            this.player2Shield = ((GameUI.Image)(controls["player2Shield"]));
            this.player3Shield = ((GameUI.Image)(controls["player3Shield"]));
            this.player4Shield = ((GameUI.Image)(controls["player4Shield"]));
            this.player5Shield = ((GameUI.Image)(controls["player5Shield"]));
            this.player6Shield = ((GameUI.Image)(controls["player6Shield"]));
            this.player7Shield = ((GameUI.Image)(controls["player7Shield"]));
            this.player8Shield = ((GameUI.Image)(controls["player8Shield"]));
            this.player9Shield = ((GameUI.Image)(controls["player9Shield"]));
            this.player10Shield = ((GameUI.Image)(controls["player10Shield"]));
        }

        /// <summary>
        /// Raised when the pointer enters a name label.
        /// </summary>
        public event ShowScoreHandler ShowScore;

        /// <summary>
        /// Raised when the pointer leaves a name label.
        /// </summary>
        public event ShowScoreHandler HideScore;

        public ScoreWindow(Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData)
            :
                base(player, gui, fileMenu)
        {
            // Controls must be read before anything positions them or puts them in lists.
            ReadControls();
            SetupControls();
            this.toBack();
            this.Visible = true;

            // Right-aligns the frame with a 36-unit margin; for example, a screen width of 1280
            // and a frame width of 200 give X = 1044.
            frame.X = gui.ScreenWidth - frame.Width - 36;
            // Captured after ReadControls, so it is the layout position before any row count has
            // shifted the frame.
            originalYPos = frame.Y;
            InitPlayerLists();
            GameData.gameEventsManager.Register(GameEvents.turnCalc_End, new GameEvent(TurnUpdate));
            // Calling TurnUpdate directly fills the rows now instead of waiting for the first turn
            // to end.
            TurnUpdate(GameEvents.turnCalc_End, null);
        }

        private void TurnUpdate(GameEvents gameEvent, object data)
        {
            // Other event types are ignored.
            if (gameEvent == GameEvents.turnCalc_End)
            {
                List<PlayerScore> scores = modInitiate.VictoryConditionManager.GetSortedPlayerScores();

                // Must run before the row loop because it shows every used war image, and the loop
                // then hides those for players not at war with the current player; the row lists
                // hold ten entries, so the score list may hold at most ten.
                SetNumberOfPlayers(scores.Count);

                int i = 0;
                foreach (PlayerScore score in scores)
                {
                    playerLabels[i].Text = score.player.Name;
                    playerScore[i].Text = "" + score.score;
                    playerLabels[i].Enabled = true;
                    playerLabels[i].Hollow = false;
                    // The current player's row is drawn in blue and all others in light grey; in
                    // both cases the label's last state colour is the same dark grey.
                    if (score.player == modInitiate.CurrentPlayer)
                    {
                        playerScore[i].Color = new GameUI.Color(65, 105, 225);
                        playerLabels[i].SetStateColors(new GameUI.Color(65, 105, 225), new GameUI.Color(70, 110, 255), new GameUI.Color(70, 110, 255), new GameUI.Color(100, 100, 100));
                    }
                    else
                    {
                        playerScore[i].Color = new GameUI.Color(220, 220, 220);
                        playerLabels[i].SetStateColors(new GameUI.Color(220, 220, 220), new GameUI.Color(255, 255, 255), new GameUI.Color(255, 255, 255), new GameUI.Color(100, 100, 100));
                    }
                    playerWarImages[i].Visible = (modInitiate.CurrentPlayer.Diplomacy.IsAtWar(score.player));
                    // The shield design for each row comes from the battle resources for that
                    // row's player.
                    playerShieldImages[i].SetDesign(modBattleVars.dxResources.GetPlayerShield(score.player));
                    i++;
                }
            }
        }

        private void InitPlayerLists()
        {
            // A capacity of ten matches the ten fixed rows.
            playerLabels = new List<Label>(10);
            playerWarImages = new List<Image>(10);
            playerShieldImages = new List<Image>(10);
            playerScore = new List<Label>(10);
            playerLabels.Add(player1);
            playerLabels.Add(player2);
            playerLabels.Add(player3);
            playerLabels.Add(player4);
            playerLabels.Add(player5);
            playerLabels.Add(player6);
            playerLabels.Add(player7);
            playerLabels.Add(player8);
            playerLabels.Add(player9);
            playerLabels.Add(player10);
            foreach (Label l in playerLabels)
            {
                // Only the name labels get hover handlers, and the handlers find the row by
                // comparing the source with this list.
                l.Enter += new Gadget.Event(lbl_Enter);
                l.Exit += new Gadget.Event(lbl_Exit);
            }

            playerWarImages.Add(player1War);
            playerWarImages.Add(player2War);
            playerWarImages.Add(player3War);
            playerWarImages.Add(player4War);
            playerWarImages.Add(player5War);
            playerWarImages.Add(player6War);
            playerWarImages.Add(player7War);
            playerWarImages.Add(player8War);
            playerWarImages.Add(player9War);
            playerWarImages.Add(player10War);

            playerShieldImages.Add(player1Shield);
            playerShieldImages.Add(player2Shield);
            playerShieldImages.Add(player3Shield);
            playerShieldImages.Add(player4Shield);
            playerShieldImages.Add(player5Shield);
            playerShieldImages.Add(player6Shield);
            playerShieldImages.Add(player7Shield);
            playerShieldImages.Add(player8Shield);
            playerShieldImages.Add(player9Shield);
            playerShieldImages.Add(player10Shield);

            playerScore.Add(player1Score);
            playerScore.Add(player2Score);
            playerScore.Add(player3Score);
            playerScore.Add(player4Score);
            playerScore.Add(player5Score);
            playerScore.Add(player6Score);
            playerScore.Add(player7Score);
            playerScore.Add(player8Score);
            playerScore.Add(player9Score);
            playerScore.Add(player10Score);
        }

        /// <summary>
        /// Finds the row index of the label the pointer left and raises HideScore with the score at
        /// that position; the search always ends because handlers are attached only to labels in
        /// playerLabels.
        /// </summary>
        private void lbl_Exit(Gadget source, float x, float y)
        {
            int i = 0;
            bool found = false;
            while (!found)
            {
                if (playerLabels[i] == source)
                {
                    // The scores are sorted again here, so the index picks the same player as the
                    // row only while the order still matches the last TurnUpdate.
                    HideScore(modInitiate.VictoryConditionManager.GetSortedPlayerScores()[i]);
                    found = true;
                }
                i++;
            }
        }

        /// <summary>
        /// Same search as lbl_Exit, but raises ShowScore.
        /// </summary>
        private void lbl_Enter(Gadget source, float x, float y)
        {
            int i = 0;
            bool found = false;
            while (!found)
            {
                if (playerLabels[i] == source)
                {
                    ShowScore(modInitiate.VictoryConditionManager.GetSortedPlayerScores()[i]);
                    found = true;
                }
                i++;
            }
        }

        /// <summary>
        /// Moves the frame down one row spacing for each unused row, plus 5, then shows rows 0 to
        /// number-1 and hides the rest; for example, six players with rows 40 apart give a
        /// difference of 4, a frame Y of the original plus 165, and rows 6 to 9 hidden.
        /// </summary>
        private void SetNumberOfPlayers(int number)
        {
            int difference = 10 - number;
            // The row spacing is taken from the distance between the first two name labels, so the
            // rows in the layout are expected to be evenly spaced.
            float playerY = Math.Abs(player1.Y - player2.Y);
            frame.Y = originalYPos+playerY * difference + 5;
            for (int i = 0; i < number; i++)
            {
                playerLabels[i].Visible = true;
                playerShieldImages[i].Visible = true;
                playerWarImages[i].Visible = true;
                playerScore[i].Visible = true;
            }
            // The index 10 - i - 1 counts down from row 9 and hides exactly the last `difference`
            // rows; with ten players the difference is 0 and nothing is hidden.
            for (int i = 0; i < difference; i++)
            {
                playerLabels[10 - i - 1].Visible = false;
                playerShieldImages[10 - i - 1].Visible = false;
                playerWarImages[10 - i - 1].Visible = false;
                playerScore[10 - i - 1].Visible = false;                
            }
        }

        public override string GadgetAdressPrefix
        {
            get { return "Scores"; }
        }

        public void SetupControls()
        {
        }
    }
}
