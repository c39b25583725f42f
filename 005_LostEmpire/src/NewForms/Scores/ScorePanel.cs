/*
 * Shows a score sheet for one player: race image, name, four category scores, the total, and a
 * percentage for each enabled victory condition. The constructor must bind controls by name before
 * localized captions are written into them. The captions must also be loaded before
 * InitConditionLists copies them into the per-condition text list. ShowScores then fills in every
 * value and packs the enabled victory conditions into the topmost of three label slots, while
 * HideScores only hides the window.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Pollux.MDXEngine;
using GameUI;
using LostEmpire.GameLogic;
using ExcelLoader;

namespace LostEmpire.NewForms.Scores
{
    class ScorePanel : Window
    {
        /// <summary>
        /// Three slot labels in screen order; which condition a slot shows depends on which
        /// conditions are enabled.
        /// </summary>
        List<Label> victoryConditionLabels;
        /// <summary>
        /// Localized captions indexed by condition: 0 Domination, 1 Scientific, 2 Economic.
        /// </summary>
        List<String> victoryConditionLabelsText;
        /// <summary>
        /// Percent labels paired by index with victoryConditionLabels.
        /// </summary>
        List<Label> victoryConditionPercent;

        //panels
        GameUI.Image fleetPanel;

        //frames
        Frame frame1;

        //images
        GameUI.Image raceImage;

        //labels
        Label label;
        Label victoryConditionsLabel;
        Label condition1Label; 
        Label condition2Label;
        Label condition3Label;
        Label condition1Percent;
        Label condition2Percent;
        Label condition3Percent;

        //textboxes
        TextBox fleetName;

        Label playerName;

        //frames
        Frame frame;

        //labels
        Label empireSizeLabel;
        Label empireSizeScore;
        Label fleetStrengthLabel;
        Label fleetStrengthScore;

        Label scienceLabel;
        Label scienceScore;
        Label economyLabel;
        Label economyScore;
        Label totalLabel;
        Label totalScore;

        //images
        GameUI.Image image;

        public void SetupControls()
        {
                       
        }

        /// <summary>
        /// Copies of the localized captions, kept because SetVictoryConditionText overwrites the
        /// slot labels' Text with whichever condition lands in each slot.
        /// </summary>
        string condition1LabelText = "";
        string condition2LabelText = "";
        string condition3LabelText = "";

        public ScorePanel(Player player, Gui gui, string fileMenu, float x, float y, Dictionary<string, Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            // ReadControls must run first, since every later step writes into the bound controls.
            ReadControls();
            this.SetupControls();
            LoadScoreLanguage(GameData.Language);
            // The x and y arguments position only fleetPanel.
            fleetPanel.X = x;
            fleetPanel.Y = y;

            // Must run after LoadScoreLanguage; any earlier and the caption fields would still
            // hold their initial values.
            InitConditionLists();

            this.Quiet = true;
        }

        private void LoadScoreLanguage(string language)
        {
            // Texts come from the LANG_SCOREPANEL sheet in three sections: Headlines,
            // VictoryPercents and Scores. A missing section or key makes the dictionary indexer
            // throw KeyNotFoundException.
            Sheet crewFormSheet = GameData.FormSheets["LANG_SCOREPANEL"];
            Dictionary<string, SheetSectionLanguage> langSections = SheetSectionLanguage.LoadAllSectionsLanguage(crewFormSheet, language);

            Dictionary<string, string> labelTexts = langSections["Headlines"].LanguageList;
            this.victoryConditionsLabel.Text = labelTexts["VictoryConditions"];

            labelTexts = langSections["VictoryPercents"].LanguageList;
            this.condition1Label.Text = labelTexts["Domination"];
            this.condition2Label.Text = labelTexts["Scientific"];
            this.condition3Label.Text = labelTexts["Economic"];

            condition1LabelText = condition1Label.Text;
            condition2LabelText = condition2Label.Text;
            condition3LabelText = condition3Label.Text;

            labelTexts = langSections["Scores"].LanguageList;
            this.empireSizeLabel.Text = labelTexts["EmpireSize"];
            this.fleetStrengthLabel.Text = labelTexts["FleetStrength"];
            this.scienceLabel.Text = labelTexts["Science"];
            this.economyLabel.Text = labelTexts["Economy"];
            this.totalLabel.Text = labelTexts["Total"];
        }

        private void InitConditionLists()
        {
            victoryConditionLabels = new List<Label>();
            victoryConditionPercent = new List<Label>();
            victoryConditionLabels.Add(condition1Label);
            victoryConditionLabels.Add(condition2Label);
            victoryConditionLabels.Add(condition3Label);
            victoryConditionLabelsText = new List<string>();
            victoryConditionLabelsText.Add(condition1LabelText);
            victoryConditionLabelsText.Add(condition2LabelText);
            victoryConditionLabelsText.Add(condition3LabelText);
            victoryConditionPercent.Add(condition1Percent);
            victoryConditionPercent.Add(condition2Percent);
            victoryConditionPercent.Add(condition3Percent);
        }

        /// <summary>
        /// Brings the window to the front and refreshes every value from the given score, so it can
        /// be called again with another player's score while already open.
        /// </summary>
        public void ShowScores(PlayerScore score)
        {
            Visible = true;
            toFront();
            // The race design is looked up by the enum name of the player's race, so a design must
            // exist under each race's name.
            this.raceImage.SetDesign(score.player.Race.ToString());            
            this.playerName.Text = score.player.Name;
            SetScoreText(score);
            SetVictoryConditionText(score);
        }

        /// <summary>
        /// Only hides the window; the texts stay until the next ShowScores.
        /// </summary>
        public void HideScores()
        {
            Visible = false;
        }

        private void SetScoreText(PlayerScore score)
        {
            // Concatenating with an empty string turns each score value into text.
            scienceScore.Text = "" + (score[Score.Science]);
            economyScore.Text = "" + (score[Score.Economy]);
            empireSizeScore.Text = "" + (score[Score.EmpireSize]);
            fleetStrengthScore.Text = "" + (score[Score.FleetStrength]);
            totalScore.Text = "" + score.score;
        }

        private void SetVictoryConditionText(PlayerScore score)
        {
            // All slots are hidden first, so a slot filled by an earlier call with more enabled
            // conditions does not keep its old text on screen.
            foreach (Label l in victoryConditionLabels)
            {
                l.Visible = false;
            }

            foreach (Label l in victoryConditionPercent)
            {
                l.Visible = false;
            }

            // handle the different victory conditions
            Dictionary<VictoryCondition, Boolean> victoryConditions =
                modInitiate.VictoryConditionManager.GetVictoryConditions();
            // index is the next free slot: with only Research and Economy enabled, slot 0 gets the
            // Scientific caption, slot 1 the Economic one, and slot 2 stays hidden. The dictionary
            // must contain all three keys, or its indexer throws.
            int index = 0;
            if(victoryConditions[VictoryCondition.Domination])
            {
                // The text comes from the condition, while the slot comes from the index. If
                // Domination is disabled, slot 0 shows the next enabled condition's caption.
                victoryConditionLabels[index].Text = victoryConditionLabelsText[0];
                // The fraction is scaled to percent, and the int cast truncates: 0.456 gives 45%.
                victoryConditionPercent[index].Text = "" + (int)(score.dominationPercent * 100) + "%";
                victoryConditionLabels[index].Visible = true;
                victoryConditionPercent[index].Visible = true;
                index++;
            }
            if (victoryConditions[VictoryCondition.Research])
            {
                victoryConditionLabels[index].Text = victoryConditionLabelsText[1];
                victoryConditionPercent[index].Text = "" + (int)(score.scientificPercent * 100) + "%";
                victoryConditionLabels[index].Visible = true;
                victoryConditionPercent[index].Visible = true;
                index++;
            }
            if (victoryConditions[VictoryCondition.Economy])
            {
                victoryConditionLabels[index].Text = victoryConditionLabelsText[2];
                victoryConditionPercent[index].Text = "" + (int)(score.econimicPercent * 100) + "%";
                victoryConditionLabels[index].Visible = true;
                victoryConditionPercent[index].Visible = true;
                index++;
            }

        }

        public override string GadgetAdressPrefix
        {
            get { return "ScorePanel"; }
        }

        /// <summary>
        /// Each control is fetched by its name in the layout file and cast to its field's type; a
        /// control of a different type fails the cast with InvalidCastException.
        /// </summary>
        private void ReadControls()
        {
            fleetPanel = (GameUI.Image)controls["fleetPanel"];
            frame1 = (Frame)controls["Frame1"];
            raceImage = (GameUI.Image)controls["RaceImage"];
            label = (Label)controls["Label"];
            victoryConditionsLabel = (Label)controls["VictoryConditionsLabel"];
            condition1Label = (Label)controls["condition1Label"];
            condition2Label = (Label)controls["condition2Label"];
            condition3Label = (Label)controls["condition3Label"];
            condition1Percent = (Label)controls["condition1Percent"];
            condition2Percent = (Label)controls["condition2Percent"];
            condition3Percent = (Label)controls["condition3Percent"];
            fleetName = (TextBox)controls["fleetName"];
            playerName = (Label)controls["PlayerName"];
            frame = (Frame)controls["Frame"];
            empireSizeLabel = (Label)controls["EmpireSizeLabel"];
            empireSizeScore = (Label)controls["EmpireSizeScore"];
            fleetStrengthLabel = (Label)controls["FleetStrengthLabel"];
            fleetStrengthScore = (Label)controls["FleetStrengthScore"];
            scienceLabel = (Label)controls["ScienceLabel"];
            scienceScore = (Label)controls["ScienceScore"];
            economyLabel = (Label)controls["EconomyLabel"];
            economyScore = (Label)controls["EconomyScore"];
            totalLabel = (Label)controls["TotalLabel"];
            totalScore = (Label)controls["TotalScore"];
            image = (GameUI.Image)controls["Image"];
        }
    }
}
