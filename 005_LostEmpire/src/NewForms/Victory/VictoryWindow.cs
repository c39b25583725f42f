/*
 * Shows the end-of-game screen after a win or a loss, with a headline, a story text, a four-column
 * score table and a video. The constructor pulls gadgets from the controls table, hooks the two
 * buttons, subscribes to the victory, lose and to-main-menu events, and starts hidden. A victory
 * or defeat event loads the localized strings from the "LANG_Victory" sheet, fills tokens into the
 * story text, shows the window, rebuilds the score table from cloned template labels and starts a
 * single-run video. Showing the window loads a background texture and hiding it disposes that
 * texture, so LoadGraphicsContent must supply the device before the first showing.
 */
using System;
using System.Collections.Generic;
using Oblato.VideoPlayback;
using ExcelLoader;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using D3D = Microsoft.DirectX.Direct3D;

using GameUI;
using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.Victory
{
    class VictoryWindow : Window
    {  
        /// <summary>
        /// Set only by LoadGraphicsContent and read in VictoryWindow_WindowShown to load the
        /// background, so it stays null until graphics content is loaded.
        /// </summary>
        private D3D.Device device; 

        //text
        private string victoryText;
        /// <summary>
        /// The headline and the four column headers are filled by InitializeText and read later by
        /// ShowVictory, ShowDefeat and ShowStatistic.
        /// </summary>
        private string defeatText;
        private string totalScoreText;
        private string dominationText;
        private string scientificText;
        private string economicText;

        //labels
        private List<Label> labels;

        //background
        private Texture background;

        //set of gadgets
        protected Panel pnlEmpire;
        protected Button endGameButton;
        protected Button continueButton;
        protected Label headlineLabel;
        protected Frame statisticsFrame;   
        /// <summary>
        /// The place, score and player-name labels act as templates. ShowStatistic clones them once
        /// per player and column, then hides the originals so only the copies stay on screen.
        /// </summary>
        protected Label scorePlayerNameLabel;   
        protected Image image;
        /// <summary>
        /// Used directly as the header of the first column and cloned for the other three headers.
        /// </summary>
        protected Label scoreTypeLabel;
        protected Label scoreLabel;
        protected Label scorePlaceLabel;
        protected Label statisticsLabel;
        protected Frame textFrame;
        protected Label endGameTextLabel;
        protected Frame videoFrame;
        protected Image endGameImage;

        /// <summary>
        /// ReadControls must run before SetupControls, because SetupControls attaches handlers to
        /// buttons that ReadControls fetches. Setting Visible goes through the override, so
        /// modInitiate.VictoryScreenIsVisible also starts out false.
        /// </summary>
        public VictoryWindow(Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            ReadControls();
            SetupControls();
            GameEventsManager.Instance.RegisterNoReset(GameEvents.gameVictory,
                new GameEvent(this.ShowVictory));
            GameEventsManager.Instance.RegisterNoReset(GameEvents.gameLose,
                new GameEvent(this.ShowDefeat));
            GameEventsManager.Instance.RegisterNoReset(GameEvents.game_toMainMenu, 
                new GameEvent(this.GameExit));
            // The shown and hidden handlers work as a pair: one loads the background texture and
            // the other frees it.
            WindowShown += new WindowEventWithSender(VictoryWindow_WindowShown);
            WindowHidden += new WindowEventWithSender(VictoryWindow_WindowHidden);
            Visible = false;
        }

        private void VictoryWindow_WindowHidden(Window sender)
        {
            // The texture is detached from the panel before it is disposed, so the panel no longer
            // refers to freed memory. Stopping the player ends any video started by ShowVictory or
            // ShowDefeat.
            pnlEmpire.SetDesign((GuiDesign)null);
            background.Dispose();
            modBattleVars.dxResources.VideoPlayer.Stop();
        }

        private void VictoryWindow_WindowShown(Window sender)
        {
            // A new texture is loaded on every showing because the hidden handler disposes the
            // previous one. This needs the device that LoadGraphicsContent stored.
            background = TextureLoader.FromFile(device, @"Pictures\Interface\endgame_window.dds");
            pnlEmpire.SetDesign(background);
        }

        /// <summary>
        /// Removes the cloned labels from the last ShowStatistic run. The list stays null until the
        /// first run, and the scoreTypeLabel reused for the first column is never in it, so that
        /// label is not removed.
        /// </summary>
        protected void ClearAllCreatedLabels()
        {
            if (labels != null)
            {
                foreach (Label label in labels)
                {
                    label.Remove();
                }
            }
        }

        /// <summary>
        /// The setter mirrors the state into modInitiate.VictoryScreenIsVisible, so code outside
        /// this window can see whether the end screen is up.
        /// </summary>
        public override bool Visible
        {
            set
            {
                base.Visible = value;
                modInitiate.VictoryScreenIsVisible = value;
            }
            get
            {
                return base.Visible;
            }
        }

        /// <summary>
        /// Reads every entry from the "victoryWindowText" section in the current language.
        /// Re-enabling the continue button on each call undoes the disabling that ShowDefeat may
        /// have done on an earlier showing.
        /// </summary>
        protected void InitializeText()
        {       
            Dictionary<string, Sheet> sheetData = GameData.GameSheets;       
            SheetSection sectionc = sheetData["LANG_Victory"].Sections["victoryWindowText"];
            statisticsLabel.Text = sectionc[GameData.Language, "statistics"];
            victoryText = sectionc[GameData.Language, "victory"];
            defeatText = sectionc[GameData.Language, "defeat"];
            totalScoreText = sectionc[GameData.Language, "total"];
            dominationText = sectionc[GameData.Language, "domination"];
            scientificText = sectionc[GameData.Language, "science"];
            economicText = sectionc[GameData.Language, "economy"];
            continueButton.Text = sectionc[GameData.Language, "continue_button"];
            endGameButton.Text = sectionc[GameData.Language, "endgame_button"];
            continueButton.Enabled = true;
        }

        /// <summary>
        /// The enum value's name is the key in the "victoryText" section. The story text is then
        /// run through SubstituteString in victory mode with no winning player.
        /// </summary>
        protected void InitializeVictoryText(GameVictoryType victoryType)
        {            
            InitializeText();
            Dictionary<string, Sheet> sheetData = GameData.GameSheets;           
            SheetSection sectionc = sheetData["LANG_Victory"].Sections["victoryText"];
            endGameTextLabel.Text=SubstituteString(sectionc[GameData.Language, victoryType.ToString()],true,null);
        }

        /// <summary>
        /// Works like InitializeVictoryText, but reads the "defeatText" section and passes the
        /// winner so that tokens can refer to that player.
        /// </summary>
        protected void InitializeDefeatText(GameDefeatType defeatType, Player winningPlayer)
        {
            InitializeText();
            Dictionary<string, Sheet> sheetData = GameData.GameSheets;
            SheetSection sectionc = sheetData["LANG_Victory"].Sections["defeatText"];
            endGameTextLabel.Text=SubstituteString(sectionc[GameData.Language, defeatType.ToString()],false, winningPlayer);
        }

        /// <summary>
        /// Splits the text on '|' and joins the pieces back together. A piece that starts with '*'
        /// is a token and is replaced, and any other piece is copied unchanged. For example,
        /// "Beaten by |*PlayerName|!" on a defeat becomes "Beaten by " plus the winner's name plus
        /// "!". A '*' piece that matches no known token adds nothing.
        /// </summary>
        protected string SubstituteString(string s,bool victory, Player winningPlayer)
        {
            string result = "";
            List<string> list=ExtractBody(s);

            foreach (string o in list)
            {
                if(o.StartsWith("*"))
                {
                    //check for current player on defeat situation
                    if (o == "*PlayerName")
                    {
                        // On a victory the *PlayerName token adds nothing. On a defeat it reads
                        // winningPlayer.Name, so a defeat needs a non-null winner.
                        if (!victory)
                        {
                            result += winningPlayer.Name;
                        }
                    }
                    else//Hordes
                        if (o == "*Horde")
                        {
                            if (victory)
                            {
                                // The race token checks the current player on a victory and the
                                // winner on a defeat. For example, on a victory by a Horde player,
                                // "*Horde" becomes "Alkith", while for any other race it stays
                                // "Horde".
                                if (modInitiate.CurrentPlayer.Race == Race.Horde)
                                {
                                    result += "Alkith";
                                }
                                else
                                {
                                    result += "Horde";
                                }
                            }
                            else
                            {
                                if (winningPlayer.Race == Race.Horde)
                                {
                                    result += "Alkith";
                                }
                                else
                                {
                                    result += "Horde";
                                }
                            }

                        }
                        else//Tritons
                            if (o == "*Triton")
                            {
                                // Same pattern as the *Horde token: a matching race gives
                                // "CrystalSpirit", and otherwise the token gives "Triton".
                                if (victory)
                                {
                                    if (modInitiate.CurrentPlayer.Race == Race.Triton)
                                    {
                                        result += "CrystalSpirit";
                                    }
                                    else
                                    {
                                        result += "Triton";
                                    }
                                }
                                else
                                {
                                    if (winningPlayer.Race == Race.Triton)
                                    {
                                        result += "CrystalSpirit";
                                    }
                                    else
                                    {
                                        result += "Triton";
                                    }
                                }
                            }
                            else//Alkith
                                if (o == "*Alkith")
                                {
                                    // Same pattern again: a matching race gives "CrystalSpirit",
                                    // and otherwise the token gives "Alkith".
                                    if (victory)
                                    {
                                        if (modInitiate.CurrentPlayer.Race == Race.Alkith)
                                        {
                                            result += "CrystalSpirit";
                                        }
                                        else
                                        {
                                            result += "Alkith";
                                        }

                                    }
                                    else
                                    {
                                        if (winningPlayer.Race == Race.Alkith)
                                        {
                                            result += "CrystalSpirit";
                                        }
                                        else
                                        {
                                            result += "Alkith";
                                        }
                                    }
                                }
                                else
                                    if (o == "*CurrentPlayer")
                                    {
                                        // Always uses the current player's race name, whether the
                                        // game was won or lost.
                                        result += modInitiate.CurrentPlayer.Race.ToString();

                                    }

                                    else if (o == "*Domination")
                                    {
                                        // Fetches the "Domination" entry from the victory or
                                        // defeat section to match the mode, then runs it through
                                        // this method again so that its own tokens are replaced
                                        // too.
                                        Dictionary<string, Sheet> sheetData = GameData.GameSheets;
                                        if (victory)
                                        {
                                            SheetSection sectionc = sheetData["LANG_Victory"].Sections["victoryText"];
                                            result += this.SubstituteString(sectionc[GameData.Language, "Domination"], victory, winningPlayer);
                                        }
                                        else
                                        {
                                            SheetSection sectionc = sheetData["LANG_Victory"].Sections["defeatText"];
                                            result += this.SubstituteString(sectionc[GameData.Language, "Domination"], victory, winningPlayer);
                                        }
                                    }
                                    
                }
                else
                {
                    // A plain text piece between separators is appended as it is.
                    result += o;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the current video texture into the end-game image on each call while the window
        /// is visible, so the image follows the playing video.
        /// </summary>
        public void Update() 
        {
            if (this.Visible)
            {
                this.endGameImage.SetDesign(modBattleVars.dxResources.VideoTexture);
            }
        }

        protected List<string> ExtractBody(string body)
        {
            // RemoveEmptyEntries drops empty pieces, so neighbouring or trailing '|' characters
            // produce no empty strings. An empty body gives an empty list, and SubstituteString
            // then returns "".
            return new List<string>(body.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// victoryType must be a GameVictoryType, or the cast throws. The texts are loaded before
        /// the headline is set and before ShowStatistic runs, because both read the fields that
        /// InitializeText fills. The player is stopped before the new file plays.
        /// </summary>
        public void ShowVictory(GameEvents gameEvent, object victoryType)
        {
            InitializeVictoryText((GameVictoryType)victoryType);
            Visible = true; 
            this.headlineLabel.Text = this.victoryText;
            ShowStatistic();
            
            modBattleVars.dxResources.VideoPlayer.Stop();
            modBattleVars.dxResources.PlayFile(@"Pictures\Video\Winner.mpg", VideoOptions.SingleRun);
        }

        /// <summary>
        /// Must be called before the window is first shown, since the shown handler loads the
        /// background with this device.
        /// </summary>
        public void LoadGraphicsContent(Device device)
        {
            this.device = device;           
        }

        /// <summary>
        /// Raised on game_toMainMenu, including after endGameButton asks to go back to the main
        /// menu.
        /// </summary>
        public void GameExit(GameEvents gameEvent, object data)
        {
            Visible = false;
        }

        public void ShowDefeat(GameEvents gameEvent, object data)
        {
            // The event data must be an object array holding the GameDefeatType at index 0 and the
            // winning Player at index 1. The winner feeds the *PlayerName and race tokens.
            object[] stats=(object[])data;
            GameDefeatType defeatType = (GameDefeatType)stats[0];
            Player player = (Player)stats[1]; 
            
            InitializeDefeatText(defeatType, player);
            Visible = true;
            this.headlineLabel.Text = this.defeatText;
            ShowStatistic();
            modBattleVars.dxResources.VideoPlayer.Stop();
            modBattleVars.dxResources.PlayFile(@"Pictures\Video\Loser.mpg", VideoOptions.SingleRun);
            // After elimination or loss of the capital, continuing is blocked. InitializeText
            // enables the button again for later showings of this window.
            if(defeatType==GameDefeatType.Elimination || defeatType == GameDefeatType.CapitalDefeat)
            {
                this.continueButton.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the table as four columns (total, domination, science, economy), each listing
        /// every player in sorted order. The free frame width is split into three equal gaps
        /// between column starts. For example, with frame X 100 and width 600, place label X 120,
        /// and score label X 200 with width 40, the gaps are 20 and 120, so each column starts
        /// (600-20-120)/3 ≈ 153.3 to the right of the previous one.
        /// </summary>
        protected void ShowStatistic()
        {
            // The labels from any earlier run are removed before a new list is made, so repeated
            // showings do not stack old copies. The templates are made visible while they are
            // being cloned.
            ClearAllCreatedLabels();
            this.scorePlaceLabel.Visible = true;
            this.scoreLabel.Visible = true;
            this.scorePlayerNameLabel.Visible = true;
            labels = new List<Label>();
            //counting distance between statisticsFrame and scorePlaceLabel 
            float distanceFrameScorePlaceLabel = Math.Abs(scorePlaceLabel.X - statisticsFrame.X);
            //counting distance between scorePlaceLabel and scoreLabel end
            float distanceFrameLablesEnd = Math.Abs(scorePlaceLabel.X - (scoreLabel.X + scoreLabel.Width));
            float labelColumnsDistance = (statisticsFrame.Width - distanceFrameScorePlaceLabel - distanceFrameLablesEnd) / 3;
            // Each player row sits one text height plus 17 below the previous one, and the first
            // row stays at the template's Y.
            float labelRowsDistance = scorePlayerNameLabel.TextHeight + 17;
            float labelPlayerNameColumnDistance = Math.Abs(scorePlaceLabel.X - scorePlayerNameLabel.X);
            float labelScoreColumnDistance = Math.Abs(scorePlaceLabel.X - scoreLabel.X);

            for (int i = 0; i < 4; i++)
            {
                Label scoreTypeLabelCopy;
                // The first column reuses the template header itself, so only its text changes.
                // Columns 1 to 3 get clones moved by one gap per column.
                if (i == 0)
                {
                    scoreTypeLabelCopy = scoreTypeLabel;
                    scoreTypeLabelCopy.Text = totalScoreText;
                }
                else
                {
                    //copy of scoreTypeLabel
                    scoreTypeLabelCopy = (Label)scoreTypeLabel.Clone();
                    scoreTypeLabelCopy.X = scoreTypeLabel.X + labelColumnsDistance * i;
                    labels.Add(scoreTypeLabelCopy);
                    
                    if (i == 1)
                    {
                        scoreTypeLabelCopy.Text = dominationText;
                    }
                    else if (i == 2)
                    {
                        scoreTypeLabelCopy.Text = scientificText;
                    }
                    else if (i == 3)
                    {
                        scoreTypeLabelCopy.Text = economicText;
                    }
                }           
                // The place numbers start at 1 for each column. Each row places its place label at
                // the header's X, and its score and name at the same offsets the templates have
                // from the template place label.
                int playerCounter = 1;
                foreach (PlayerScore playerScore in modInitiate.VictoryConditionManager.GetSortedPlayerScores())
                {
                    
                    //create copy of scorePlaceLabel
                    Label scorePlaceLabelCopy = (Label)scorePlaceLabel.Clone();              
                    
                    scorePlaceLabelCopy.Y = scorePlaceLabel.Y + labelRowsDistance * (playerCounter-1);
                    scorePlaceLabelCopy.X = scoreTypeLabelCopy.X;
                   
                    //create copy of scoreLabel
                    Label scoreLabelCopy = (Label)scoreLabel.Clone();
                    scoreLabelCopy.Y = scoreLabel.Y + labelRowsDistance * (playerCounter-1);
                    scoreLabelCopy.X = scoreTypeLabelCopy.X + labelScoreColumnDistance;
                    
                    Label scorePlayerNameLabelCopy = (Label)scorePlayerNameLabel.Clone();
                    scorePlayerNameLabelCopy.Y = scorePlayerNameLabel.Y + labelRowsDistance * (playerCounter - 1);
                    scorePlayerNameLabelCopy.X = scoreTypeLabelCopy.X + labelPlayerNameColumnDistance;

                    labels.Add(scorePlaceLabelCopy);
                    labels.Add(scoreLabelCopy);
                    labels.Add(scorePlayerNameLabelCopy);
                    
                    if (i == 0)
                    {
                        scorePlaceLabelCopy.Text = playerCounter + ".";
                        scorePlayerNameLabelCopy.Text = playerScore.player.Name;
                        // The total column shows the raw score. The other columns multiply a
                        // fraction by 100 and truncate it, so 0.456 becomes "45%".
                        scoreLabelCopy.Text = playerScore.score + "";
                    }
                    else if (i == 1)
                    {
                        scorePlaceLabelCopy.Text = playerCounter + ".";
                        scorePlayerNameLabelCopy.Text = playerScore.player.Name;
                        scoreLabelCopy.Text = (int)(playerScore.dominationPercent * 100) + "%";
                    }
                    else if (i == 2)
                    {
                        scorePlaceLabelCopy.Text = playerCounter + ".";
                        scorePlayerNameLabelCopy.Text = playerScore.player.Name;
                        scoreLabelCopy.Text = (int)(playerScore.scientificPercent * 100) + "%";
                    }
                    else if (i == 3)
                    {
                        scorePlaceLabelCopy.Text = playerCounter + ".";
                        scorePlayerNameLabelCopy.Text = playerScore.player.Name;
                        scoreLabelCopy.Text = (int)(playerScore.econimicPercent * 100) + "%";
                    }
                    playerCounter++;
                }
            }
            //get original labels back to not visible state
            this.scorePlaceLabel.Visible = false;
            this.scoreLabel.Visible = false;
            this.scorePlayerNameLabel.Visible = false;
        }
        public override string GadgetAdressPrefix
        {
            get { return "Victory"; }
        }

        protected void SetupControls()
        {
            // Depends on ReadControls having filled both button fields first.
            continueButton.Released += new Gadget.Event(continueButton_Released); ;
            endGameButton.Released += new Gadget.Event(endGameButton_Released);
        }

        /// <summary>
        /// Only raises the request and does not hide the window itself. GameExit hides it when
        /// game_toMainMenu arrives.
        /// </summary>
        void endGameButton_Released(Gadget source, float x, float y)
        {          
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_backToMainMenu, null);
        }
         
        /// <summary>
        /// Hides the screen, switches off the victory conditions so play can go on, and removes the
        /// score labels that were built for this showing.
        /// </summary>
        void continueButton_Released(Gadget source, float x, float y)
        {
            this.Visible = false;
            modInitiate.VictoryConditionManager.DisableVictoryConditions();
            ClearAllCreatedLabels();
        }

        /// <summary>
        /// Each lookup is cast to a fixed gadget type, so a control with a different type throws
        /// here. The keys are used exactly as written, including the lower-case "scorePlaceLabel".
        /// </summary>
        private void ReadControls()
        {
            pnlEmpire = (Panel)controls["pnlEmpire"];
            endGameButton = (Button)controls["endGameButton"];
            continueButton = (Button)controls["continueButton"];
            headlineLabel = (Label)controls["HeadlineLabel"];
            statisticsFrame = (Frame)controls["StatisticsFrame"];
            scorePlayerNameLabel = (Label)controls["ScorePlayerNameLabel"];
            image = (Image)controls["Image"];
            scoreTypeLabel = (Label)controls["ScoreTypeLabel"];
            scoreLabel = (Label)controls["ScoreLabel"];
            scorePlaceLabel = (Label)controls["scorePlaceLabel"];
            statisticsLabel = (Label)controls["StatisticsLabel"];
            textFrame = (Frame)controls["TextFrame"];
            endGameTextLabel = (Label)controls["EndGameTextLabel"];
            videoFrame = (Frame)controls["VideoFrame"];
            endGameImage = (Image)controls["EndGameImage"];
        }
    }
}
