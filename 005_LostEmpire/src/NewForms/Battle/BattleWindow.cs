/*
 * Builds and drives the battle report screen, which shows naval battles and ground battles with a
 * detail panel for whichever one is selected. The constructor binds named controls to fields,
 * loads the localized texts and wires the handlers. Each time the window is shown, UpdateListBox
 * rebuilds both lists newest first and picks a default selection. The SelectedBattle and
 * SelectedGroundBattle setters are the single path that refreshes a detail panel and clears the
 * other list's selection, so only one of the two panels is in use at a time. Hovering over a fleet
 * image fills and moves the hull class tooltip frame.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
namespace LostEmpire.NewForms.Battle
{
    using LostEmpire.GameLogic;
    using LostEmpire.Battleview;
    using GameUI;
    using Window = LostEmpire.NewForms.Window;
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;
    using Pollux.MDXEngine;

    /// <summary>
    /// Window whose controls come from a layout keyed by name. The string fields below start empty
    /// and only hold localized text after SetLanguage has run in the constructor.
    /// </summary>
    class BattleWindow : Window
    {


        /// <summary>
        /// References into the layout, filled once by ReadControls; every handler below assumes
        /// they are set.
        /// </summary>
        Panel battleWindow;
        Button closeButton;
        Label windowTitle;

        Frame battlesFrame;
        Label battlesTitle;
        ListBox battlesList;
        Frame battleContent;
        Label battleTitle;
        Frame attackerFrame;
        Image imgAttacker;
        Image imgAttackerShield;
        Label lblAttacker;
        Label lblAttackerName;
        /// <summary>
        /// Eight image/label pairs per side, one per hull class value 0 to 7. The suffix _0 marks
        /// the attacker and _1 the defender. UpdateBattleStats and image_Enter look these up by
        /// composed name in controls rather than through these fields, so the layout names must
        /// keep this pattern.
        /// </summary>
        Frame frameFleet1;
        Image imgFleet3_0;
        Label lblFleet3_0;
        Image imgFleet2_0;
        Label lblFleet2_0;
        Image imgFleet1_0;
        Label lblFleet1_0;
        Image imgFleet0_0;
        Label lblFleet0_0;
        Image imgFleet7_0;
        Label lblFleet7_0;
        Image imgFleet6_0;
        Label lblFleet6_0;
        Image imgFleet5_0;
        Label lblFleet5_0;
        Image imgFleet4_0;
        Label lblFleet4_0;
        Label lblAttackingFleet;
        Label lblAttackerOffensiveStrength;
        Label lblAttackerDefensiveStrength;
        Label lblAttackerElectronicWarfare;
        Label lblAttackerOffensiveStrengthValue;
        Label lblAttackerDefensiveStrengthValue;
        Label lblAttackerElectronicWarfareValue;
        Button viewBattle;



        Frame defenderFrame;
        Image imgDefender;
        Image imgDefenderShield;
        Label lblDefender;
        Label lblDefenderName;
        /// <summary>
        /// Defender side mirrors the attacker frame; suffix _1 is the index image_Enter scans
        /// second.
        /// </summary>
        Frame frameFleet2;
        Image imgFleet3_1;
        Label lblFleet3_1;
        Image imgFleet2_1;
        Label lblFleet2_1;
        Image imgFleet1_1;
        Label lblFleet1_1;
        Image imgFleet0_1;
        Label lblFleet0_1;
        Image imgFleet7_1;
        Label lblFleet7_1;
        Image imgFleet6_1;
        Label lblFleet6_1;
        Image imgFleet5_1;
        Label lblFleet5_1;
        Image imgFleet4_1;
        Label lblFleet4_1;
        Label lblDefendingFleet;
        Label lblDefenderOffensiveStrength;
        Label lblDefenderDefensiveStrength;
        Label lblDefenderElectronicWarfare;
        Label lblDefenderOffensiveStrengthValue;
        Label lblDefenderDefensiveStrengthValue;
        Label lblDefenderElectronicWarfareValue;
        Label versus;
        Label lblAttackerWinnerBattle;
        Label lblDefenderWinnerBattle;


        /// <summary>
        /// Ground battle panel; it is shown in place of battleContent, never alongside it.
        /// </summary>
        ListBox groundBattlesList;
        Label groundBattlesTitle;
        Frame groundBattleContent;
        Label groundBattleTitle;
        Frame attackerFrameGround;
        Image imgAttackerGround;
        Label lblAttackerGround;
        Label lblAttackerNameGround;
        Frame frameArmyAttacker;
        Label lblAttackingArmy;
        Label lblAttackerArmySize;
        Label lblAttackerArmyStrength;
        Label lblAttackerArmySizeValue;
        Label lblAttackerArmyStrengthValue;
        Label lblAttackerLost;
        Label lblAttackerArmyLost;
        Label lblAttackerWinner;
        Image imgAttackerShieldGround;
        Frame defenderFrameGround;
        Image imgDefenderGround;
        Label lblDefenderGround;
        Label lblDefenderNameGround;
        Frame frameArmyDefender;
        Label lblDefendingArmy;
        Label lblDefenderArmyStrength;
        Label lblDefenderArmyStrengthValue;
        Label lblDefenderArmySizeValue;
        Label lblDefenderArmySize;
        Label lblDefenderLost;
        Label lblDefenderArmyLost;
        Label lblDefenderWinner;
        Image imgDefenderShieldGround;
        Label versusGround;

        Button btnHelp;

        /// <summary>
        /// Tooltip frame filled by image_Enter, positioned by image_Hover and hidden by image_Exit
        /// or when the window is shown.
        /// </summary>
        Frame hullClassInfo;
        ListBox lstBestWeapons;
        Label lblBestWeapons;
        Label lblHullClassName;
        ListBox lstBestEquipment;
        Label lblBestEquipment;
        ListBox lstBestElectronics;
        Label lblBestElectronics;
        Label lblAverageHitpoints;
        Label lblAverageHitpointsValue;
        Label lblAverageAttackPower;
        Label lblAverageAttackPowerValue;
        Label lblAverageDefensivePower;
        Label lblAverageDefensivePowerValue;
        Label lblAverageCombatSpeed;
        Label lblAverageCombatSpeedValue;

        /// <summary>
        /// Binds each field to the layout control of the same name. It must run before SetLanguage,
        /// event wiring or any list update, since those dereference these fields. An explicit cast
        /// throws InvalidCastException if a named control has a different type.
        /// </summary>
        private void ReadControls()
        {
            // Attacker half of the naval battle panel, including the close and view buttons.
            battleWindow = (Panel)controls["battleWindow"];
            closeButton = (Button)controls["closeButton"];
            windowTitle = (Label)controls["windowTitle"];
            battlesFrame = (Frame)controls["battlesFrame"];
            battlesTitle = (Label)controls["battlesTitle"];
            battlesList = (ListBox)controls["battlesList"];
            battleContent = (Frame)controls["battleContent"];
            battleTitle = (Label)controls["battleTitle"];
            attackerFrame = (Frame)controls["attackerFrame"];
            imgAttacker = (Image)controls["imgAttacker"];
            imgAttackerShield = (Image)controls["imgAttackerShield"];
            lblAttacker = (Label)controls["lblAttacker"];
            lblAttackerName = (Label)controls["lblAttackerName"];
            frameFleet1 = (Frame)controls["frameFleet1"];
            imgFleet3_0 = (Image)controls["imgFleet3_0"];
            lblFleet3_0 = (Label)controls["lblFleet3_0"];
            imgFleet2_0 = (Image)controls["imgFleet2_0"];
            lblFleet2_0 = (Label)controls["lblFleet2_0"];
            imgFleet1_0 = (Image)controls["imgFleet1_0"];
            lblFleet1_0 = (Label)controls["lblFleet1_0"];
            imgFleet0_0 = (Image)controls["imgFleet0_0"];
            lblFleet0_0 = (Label)controls["lblFleet0_0"];
            imgFleet7_0 = (Image)controls["imgFleet7_0"];
            lblFleet7_0 = (Label)controls["lblFleet7_0"];
            imgFleet6_0 = (Image)controls["imgFleet6_0"];
            lblFleet6_0 = (Label)controls["lblFleet6_0"];
            imgFleet5_0 = (Image)controls["imgFleet5_0"];
            lblFleet5_0 = (Label)controls["lblFleet5_0"];
            imgFleet4_0 = (Image)controls["imgFleet4_0"];
            lblFleet4_0 = (Label)controls["lblFleet4_0"];
            lblAttackingFleet = (Label)controls["lblAttackingFleet"];
            lblAttackerOffensiveStrength = (Label)controls["lblAttackerOffensiveStrength"];
            lblAttackerDefensiveStrength = (Label)controls["lblAttackerDefensiveStrength"];
            lblAttackerElectronicWarfare = (Label)controls["lblAttackerElectronicWarfare"];
            lblAttackerOffensiveStrengthValue = (Label)controls["lblAttackerOffensiveStrengthValue"];
            lblAttackerDefensiveStrengthValue = (Label)controls["lblAttackerDefensiveStrengthValue"];
            lblAttackerElectronicWarfareValue = (Label)controls["lblAttackerElectronicWarfareValue"];
            viewBattle = (Button)controls["viewBattle"];
            
            
            
            
            // Defender half of the naval battle panel plus the versus and winner labels.
            defenderFrame = (Frame)controls["defenderFrame"];
            imgDefender = (Image)controls["imgDefender"];
            imgDefenderShield = (Image)controls["imgDefenderShield"];
            lblDefender = (Label)controls["lblDefender"];
            lblDefenderName = (Label)controls["lblDefenderName"];
            frameFleet2 = (Frame)controls["frameFleet2"];
            imgFleet3_1 = (Image)controls["imgFleet3_1"];
            lblFleet3_1 = (Label)controls["lblFleet3_1"];
            imgFleet2_1 = (Image)controls["imgFleet2_1"];
            lblFleet2_1 = (Label)controls["lblFleet2_1"];
            imgFleet1_1 = (Image)controls["imgFleet1_1"];
            lblFleet1_1 = (Label)controls["lblFleet1_1"];
            imgFleet0_1 = (Image)controls["imgFleet0_1"];
            lblFleet0_1 = (Label)controls["lblFleet0_1"];
            imgFleet7_1 = (Image)controls["imgFleet7_1"];
            lblFleet7_1 = (Label)controls["lblFleet7_1"];
            imgFleet6_1 = (Image)controls["imgFleet6_1"];
            lblFleet6_1 = (Label)controls["lblFleet6_1"];
            imgFleet5_1 = (Image)controls["imgFleet5_1"];
            lblFleet5_1 = (Label)controls["lblFleet5_1"];
            imgFleet4_1 = (Image)controls["imgFleet4_1"];
            lblFleet4_1 = (Label)controls["lblFleet4_1"];
            lblDefendingFleet = (Label)controls["lblDefendingFleet"];
            lblDefenderOffensiveStrength = (Label)controls["lblDefenderOffensiveStrength"];
            lblDefenderDefensiveStrength = (Label)controls["lblDefenderDefensiveStrength"];
            lblDefenderElectronicWarfare = (Label)controls["lblDefenderElectronicWarfare"];
            lblDefenderOffensiveStrengthValue = (Label)controls["lblDefenderOffensiveStrengthValue"];
            lblDefenderDefensiveStrengthValue = (Label)controls["lblDefenderDefensiveStrengthValue"];
            lblDefenderElectronicWarfareValue = (Label)controls["lblDefenderElectronicWarfareValue"];
            versus = (Label)controls["versus"];
            lblAttackerWinnerBattle = (Label)controls["lblAttackerWinnerBattle"];
            lblDefenderWinnerBattle = (Label)controls["lblDefenderWinnerBattle"];

           
             // Ground battle panel controls, attacker side then defender side.
             groundBattlesList = (ListBox)controls["groundBattlesList"];
             groundBattlesTitle = (Label)controls["groundBattlesTitle"];
             groundBattleContent= (Frame)controls["groundBattleContent"];
             groundBattleTitle = (Label)controls["groundBattleTitle"]; 
             attackerFrameGround= (Frame)controls["attackerFrameGround"];
             imgAttackerGround = (Image)controls["imgAttackerGround"];
             lblAttackerGround = (Label)controls["lblAttackerGround"];
             lblAttackerNameGround= (Label)controls["lblAttackerNameGround"];
             frameArmyAttacker = (Frame)controls["frameArmyAttacker"];
             lblAttackingArmy = (Label)controls["lblAttackingArmy"];
             lblAttackerArmySize= (Label)controls["lblAttackerArmySize"];
             lblAttackerArmyStrength= (Label)controls["lblAttackerArmyStrength"];
             lblAttackerArmySizeValue= (Label)controls["lblAttackerArmySizeValue"];
             lblAttackerArmyStrengthValue= (Label)controls["lblAttackerArmyStrengthValue"];
             lblAttackerLost = (Label)controls["lblAttackerLost"];
             lblAttackerArmyLost= (Label)controls["lblAttackerArmyLost"];
             lblAttackerWinner = (Label)controls["lblAttackerWinner"];
             imgAttackerShieldGround= (Image)controls["imgAttackerShieldGround"];
             defenderFrameGround= (Frame)controls["defenderFrameGround"];
             imgDefenderGround= (Image)controls["imgDefenderGround"];
             lblDefenderGround= (Label)controls["lblDefenderGround"];
             lblDefenderNameGround= (Label)controls["lblDefenderNameGround"];
             frameArmyDefender= (Frame)controls["frameArmyDefender"];
             lblDefendingArmy= (Label)controls["lblDefendingArmy"];
             lblDefenderArmyStrength= (Label)controls["lblDefenderArmyStrength"];
             lblDefenderArmyStrengthValue= (Label)controls["lblDefenderArmyStrengthValue"];
             lblDefenderArmySizeValue= (Label)controls["lblDefenderArmySizeValue"];
             lblDefenderArmySize= (Label)controls["lblDefenderArmySize"];
             lblDefenderLost = (Label)controls["lblDefenderLost"];
             lblDefenderArmyLost= (Label)controls["lblDefenderArmyLost"];
             lblDefenderWinner = (Label)controls["lblDefenderWinner"];
             imgDefenderShieldGround = (Image)controls["imgDefenderShieldGround"];
             versusGround= (Label)controls["versusGround"];

             btnHelp = (Button)controls["btnHelp"];

             // Hull class tooltip controls used by image_Enter.
             hullClassInfo = (Frame)controls["hullClassInfo"];
             lstBestWeapons = (ListBox)controls["lstBestWeapons"];
             lblBestWeapons = (Label)controls["lblBestWeapons"];
             lblHullClassName = (Label)controls["lblHullClassName"];
             lstBestEquipment = (ListBox)controls["lstBestEquipment"];
             lblBestEquipment = (Label)controls["lblBestEquipment"];
             lstBestElectronics = (ListBox)controls["lstBestElectronics"];
             lblBestElectronics = (Label)controls["lblBestElectronics"];
             lblAverageHitpoints = (Label)controls["lblAverageHitpoints"];
             lblAverageHitpointsValue = (Label)controls["lblAverageHitpointsValue"];
             lblAverageAttackPower = (Label)controls["lblAverageAttackPower"];
             lblAverageAttackPowerValue = (Label)controls["lblAverageAttackPowerValue"];
             lblAverageDefensivePower = (Label)controls["lblAverageDefensivePower"];
             lblAverageDefensivePowerValue = (Label)controls["lblAverageDefensivePowerValue"];
             lblAverageCombatSpeed = (Label)controls["lblAverageCombatSpeed"];
             lblAverageCombatSpeedValue = (Label)controls["lblAverageCombatSpeedValue"];
        }


        /// <summary>
        /// Kept for input coordinates in image_Hover and for pushing the battle viewer state.
        /// </summary>
        private Pollux.MDXEngine.Framework framework;

        /// <summary>
        /// Construction order matters: the framework and controls must exist before the language
        /// sheet is read. SetLanguage needs languageSheet and the bound labels. sheetData must
        /// contain the LANG_BATTLEWINDOW key, otherwise the dictionary indexer throws.
        /// </summary>
        public BattleWindow(LostEmpire.GameLogic.Player player, Gui gui, string fileMenu, Dictionary<string, ExcelLoader.Sheet> sheetData, Pollux.MDXEngine.Framework framework)
            : base(player, gui, fileMenu)
        {
            this.framework = framework;
            ReadControls();
            languageSheet = sheetData["LANG_BATTLEWINDOW"];
            // The naval list shows 20 rows before scrolling; the ground list keeps its layout
            // default.
            battlesList.ItemsShowed = 20;

            

            // Every show rebuilds the lists, so closing and reopening picks up battles added since
            // the last show.
            WindowShown += new WindowEventWithSender(BattleWindow_WindowShown);
            closeButton.Released += new Gadget.Event(closeButton_Released);
            viewBattle.Released += new Gadget.Event(viewBattle_Released);
            battlesList.Changed += new Gadget.Event(battlesList_Changed);
            groundBattlesList.Changed += new Gadget.Event(groundBattlesList_Changed);
            battlesList.ScrollBarWidth = 14;
            groundBattlesList.ScrollBarWidth = 14;
            // Runs after ReadControls because it writes label text; it also fills the cached
            // strings that UpdateListBox and the stats methods concatenate later.
            SetLanguage(GameData.Language);
            btnHelp.Released += new Gadget.Event(btnHelp_Released);
        }
        /// <summary>
        /// Opens the tutorial help page for the battle view.
        /// </summary>
        private void btnHelp_Released(Gadget source, float x, float y)
        {

            GameData.tutorialManager.ShowHelp(LostEmpire.GameLogic.Tutorials.TutorialWindows.battleview);
        }

        /// <summary>
        /// Ground list rows carry no Data, so the selected row is mapped back to the battle by
        /// position.
        /// </summary>
        private void groundBattlesList_Changed(Gadget source, float x, float y)
        {
            // The range check also ignores the -1 index that the SelectedBattle setter writes when
            // it deselects this list.
            if (groundBattlesList.SelectedIndex >= 0 && groundBattlesList.SelectedIndex < modInitiate.GroundBattles.Count)
            {
                // Clearing the naval selection first hides battleContent, then the ground setter
                // shows its panel. The list is built newest first, so with 5 ground battles row 0
                // maps to element 5 - 1 - 0 = 4 and row 4 maps to element 0.
                this.SelectedBattle = null;
                // the list starts with the last ground battles
                this.SelectedGroundBattle = modInitiate.GroundBattles[modInitiate.GroundBattles.Count - 1 - groundBattlesList.SelectedIndex];
            }
        }

    


        /// <summary>
        /// Reads the BattleWindow section of the language sheet for the given language and copies
        /// each entry into a label or cached string. A key absent from the section makes the
        /// dictionary indexer throw KeyNotFoundException, which stops construction.
        /// </summary>
        private void SetLanguage(string language)
        {
            Dictionary<string, ExcelLoader.SheetSectionLanguage> currentLanguage = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, language);
            Dictionary<string, string> section = currentLanguage["BattleWindow"].LanguageList;
            windowTitle.Text = section["windowTitle"];
            // Cached rather than assigned to labels because these texts are combined with battle
            // data each time a battle is selected.
            theBattleOfText = section["theBattleOf"];
            yearText = section["year"];
            battleInDeepSpaceText = section["battleInDeepSpace"];
            battlesTitle.Text = section["battles"];
            lblAttacker.Text = section["attacker"];
            lblDefender.Text = section["defender"];
            lblAttackerOffensiveStrength.Text = section["offensiveStrength"];
            lblDefenderOffensiveStrength.Text = section["offensiveStrength"];
            lblAttackerDefensiveStrength.Text = section["defensiveStrength"];
            lblDefenderDefensiveStrength.Text = section["defensiveStrength"];
            lblAttackerElectronicWarfare.Text = section["electronicWarfare"];
            lblDefenderElectronicWarfare.Text = section["electronicWarfare"];
            lblAttackingFleet.Text = section["fleet"];
            lblDefendingFleet.Text = section["fleet"];
            viewBattle.Text = section["viewBattle"];
            // versus.Text is also reused lowercased as the separator in both battle lists, so it
            // must be set before UpdateListBox runs.
            versus.Text = section["versus"];
            closeButton.Text = section["close"];
            lblBestWeapons.Text = section["bestWeapons"];
            lblBestEquipment.Text = section["bestEquipment"];
            lblBestElectronics.Text = section["bestElectronics"];
            lblAverageHitpoints.Text = section["averageHitpoints"];
            lblAverageAttackPower.Text = section["averageAttackPower"];
            lblAverageDefensivePower.Text = section["averageDefensivePower"];
            lblAverageCombatSpeed.Text = section["averageCombatSpeed"];
            groundBattlesTitle.Text = section["groundBattles"];
            groundBattleOnText = section["groundBattleOn"];
            versusGround.Text = section["versus"];
            lblAttackerGround.Text = section["attacker"];
            lblDefenderGround.Text = section["defender"];
            lblAttackingArmy.Text = section["army"];
            lblDefendingArmy.Text = section["army"];
            lblAttackerArmySize.Text = section["armySize"];
            lblDefenderArmySize.Text = section["armySize"];
            lblAttackerArmyStrength.Text = section["armyStrength"];
            lblDefenderArmyStrength.Text = section["armyStrength"];
            
                // Used by both detail panels to label the winning and losing side.
                winnerText = section["winner"];
                loserText = section["loser"];


                // The Help button takes its text from the shared common button names rather than
                // from this sheet.
                btnHelp.Text = LanguageData.GetCommonButtonName(LostEmpire.LanguageData.CommonButton.Help);
        }

        /// <summary>
        /// Naval list rows carry their BattleRecorder in Data. Selection therefore does not depend
        /// on row position, which is needed because the list is filtered by player knowledge.
        /// </summary>
        private void battlesList_Changed(Gadget source, float x, float y)
        {
            // Ignores changes that leave nothing selected, so the current detail panel stays.
            if (battlesList.SelectedItem != null)
            {
                // An item whose Data is not a BattleRecorder yields null through as, which hides
                // the naval panel.
                this.SelectedBattle = battlesList.SelectedItem.Data as BattleRecorder;
                // Clearing the ground selection hides its panel, so only the naval one remains
                // visible.
                this.SelectedGroundBattle = null;
            }
        }


        /// <summary>
        /// Backing field of SelectedBattle; it stays null while a ground battle is shown.
        /// </summary>
        BattleRecorder selectedBattle;
        /// <summary>
        /// Opens the animated battle view for the selected naval battle by pushing a new game
        /// state. The window itself stays as it is underneath.
        /// </summary>
        private void viewBattle_Released(Gadget source, float x, float y)
        {

            // Nothing happens while a ground battle or no battle is selected.
            if (selectedBattle != null)
            {
                BattleView battleView = new LostEmpire.Battleview.BattleView(this.framework, selectedBattle);
                framework.GameStateManager.PushState(battleView);
            }
        }

        /// <summary>
        /// Loaded once in the constructor and read by SetLanguage.
        /// </summary>
        ExcelLoader.Sheet languageSheet = null;

        /// <summary>
        /// Only hides the window; selections and list contents stay until the next show rebuilds
        /// them.
        /// </summary>
        private void closeButton_Released(Gadget source, float x, float y)
        {
            this.Visible = false;
        }
        /// <summary>
        /// Hides a tooltip that may still be open from the last visit, then rebuilds both lists.
        /// </summary>
        private void BattleWindow_WindowShown(Window sender)
        {
            this.hullClassInfo.Visible = false;
            UpdateListBox();
        }

        /// <summary>
        /// Localized fragments filled by SetLanguage. Empty until then, so titles built before it
        /// would lack their text.
        /// </summary>
        string theBattleOfText = "";
        string yearText = "";
        string battleInDeepSpaceText = "";
        string groundBattleOnText = "";
        string winnerText = "";
        string loserText = "";
        /// <summary>
        /// Rebuilds both lists newest first and chooses the initial selection. The newest naval
        /// battle the player knows of wins. A ground battle is auto-selected only when there is no
        /// known naval battle.
        /// </summary>
        private void UpdateListBox()
        {
            // Clearing first means repeated shows do not duplicate rows.
            battlesList.ClearItems();
            BattleRecorder newestKnownBattle = null;

            // Iterating from the end puts the most recent battle in row 0, matching the
            // SelectedIndex = 0 set below.
            for (int i = modInitiate.Battles.Count - 1; i >= 0; --i)
            {
                // A battle is listed only if the current player knows the attacker or the
                // defender, looked up by ID in modInitiate.players. Either known side is enough.
                BattleRecorder battle = modInitiate.Battles[i];
                // only show battles that the player active player has a contact or an spy on
                if (player.KnowsPlayer(modInitiate.players[battle.Attacker.ID]) || player.KnowsPlayer(modInitiate.players[battle.Defender.ID]))
                {
                    // Row text is attacker, lowercased versus, defender and year. The year is 4750
                    // plus the turn number, so turn 12 shows 4762.
                    string str = battle.Attacker.Name + " " + versus.Text.ToLower() + " " + battle.Defender.Name + " - " + (4750 + battle.TurnNo);
                    Gadget ship = battlesList.AddItem(str, "tahoma", 16, "science");
                    // The handler recovers the battle from Data, not from the row index.
                    ship.Data = battle;
                    // The first match in this reverse loop is the newest known battle.
                    if (newestKnownBattle == null)
                        newestKnownBattle = battle;
                    // Normal, hover, pressed and disabled style colors; the base color below
                    // matches the normal state.
                    ship.SetStateColors(new GameUI.Color(28, 32, 66), new GameUI.Color(53, 91, 120), new GameUI.Color(53, 91, 120), new GameUI.Color(0, 0, 0));

                    ship.Color = new GameUI.Color(28, 32, 66);
                }
            }
            // Selecting through the property refreshes the naval panel and clears any ground
            // selection.
            if (newestKnownBattle != null)
            {
                this.SelectedBattle = newestKnownBattle;
                battlesList.SelectedIndex = 0;
            }
            else
                this.SelectedBattle = null;

            // Ground battles are listed without the knowledge filter applied to naval battles.
            groundBattlesList.ClearItems();


            // Reverse order keeps row i in step with the Count - 1 - index mapping in
            // groundBattlesList_Changed.
            for (int i = modInitiate.GroundBattles.Count-1; i >= 0; --i)
            {
                GroundBattle gBattle = modInitiate.GroundBattles[i];
               // A missing side is shown as "-" in the list. Its detail panel would throw on the
               // null name and be hidden by the catch in UpdateGroundBattleStats.
               string attackerName = "-";
               string defenderName = "-";
               if (gBattle.Attacker != null)
               {
                   attackerName = gBattle.Attacker.Name;
               }
               if (gBattle.Defender != null)
               {
                   defenderName = gBattle.Defender.Name;
               }
			   

                // Unlike naval rows, the year comes straight from the battle, with no turn offset.
                string str = attackerName + " " + versus.Text.ToLower() + " " + defenderName + " - " + gBattle.Year;              
                Gadget ship = groundBattlesList.AddItem(str, "tahoma", 16, "science");
                ship.SetStateColors(new GameUI.Color(28, 32, 66), new GameUI.Color(53, 91, 120), new GameUI.Color(53, 91, 120), new GameUI.Color(0, 0, 0));

                ship.Color = new GameUI.Color(28, 32, 66);
            }
            // Falls back to the newest ground battle only when no naval battle was selected above.
            if (this.SelectedBattle == null)
            {
                // With neither kind of battle, both detail panels end up hidden.
                if (modInitiate.GroundBattles.Count > 0)
                {
                    this.SelectedGroundBattle = modInitiate.GroundBattles[modInitiate.GroundBattles.Count - 1];
                    groundBattlesList.SelectedIndex = 0;
                }
                else
                {
                    this.SelectedGroundBattle = null;
                }
            }
        }


        /// <summary>
        /// Setting this refreshes the naval panel with the new value, showing or hiding it.
        /// </summary>
        public BattleRecorder SelectedBattle
        {
            get
            {
                return selectedBattle;
            }
            set
            {
                this.selectedBattle = value;
                UpdateBattleStats(selectedBattle);
                if (selectedBattle != null)
                {
                    // Deselecting the ground list keeps only one list highlighted. A null value
                    // leaves the ground list untouched so the ground fallback can select it.
                    groundBattlesList.SelectedIndex = -1;
                }
            }
        }


        /// <summary>
        /// Backing field of SelectedGroundBattle; it stays null while a naval battle is shown.
        /// </summary>
        private GroundBattle selectedGroundBattle;
        public GroundBattle SelectedGroundBattle
        {
            get
            {
                return selectedGroundBattle;
            }
            // Mirrors SelectedBattle: it refreshes the ground panel and, for a non-null value,
            // deselects the naval list.
            set
            {
                this.selectedGroundBattle = value;
                UpdateGroundBattleStats(this.selectedGroundBattle);
                if (selectedGroundBattle != null)
                {
                    battlesList.SelectedIndex = -1;
                }
            }
        }
        /// <summary>
        /// Fills the ground panel from one GroundBattle. Any exception outside the image blocks
        /// hides the whole panel instead of showing partial data, and a null battle just hides it.
        /// </summary>
        private void UpdateGroundBattleStats(GroundBattle groundBattle)
        {
            if (groundBattle != null)
            {
                try
                {
                    // Switching panels happens first, so a failure below still leaves the naval
                    // panel hidden before the catch hides this one.
                    this.groundBattleContent.Visible = true;
                    this.battleContent.Visible = false;
                    // Example title: ground battle text, system name, year text and the year
                    // value, e.g. "… Sol - Year 4762" with localized words.
                    this.groundBattleTitle.Text = groundBattleOnText + " " + groundBattle.SystemName + " - " + yearText + " " + groundBattle.Year;
                    this.lblAttackerNameGround.Text = groundBattle.Attacker.Name;
                    this.lblDefenderNameGround.Text = groundBattle.Defender.Name;
                    try
                    {
                        // Races whose numeric value is below 10 use a named GUI design from the
                        // lowercased race name. Clearing the design first forces the new one to
                        // apply.
                        if ((int)groundBattle.Attacker.Race < 10)
                        {
                            imgAttackerGround.SetDesign((GuiDesign)null);
                            imgAttackerGround.SetDesign(groundBattle.Attacker.Race.ToString().ToLower());
                        }
                        else
                        {
                            // Higher race values use the player's minor race picture, loaded by
                            // design name plus ".jpg". Load failures are swallowed so the panel
                            // still shows without the picture.
                            this.imgAttackerGround.SetDesign(modBattleVars.dxResources.GetTexture(ResourceGroup.MinorRaces, modInitiate.players[groundBattle.Attacker.ID].RaceDescription.ImageDesingName + ".jpg"));
                        }
                    }
                    catch (Exception) { }
                    try
                    {
                        if ((int)groundBattle.Defender.Race < 10)
                        {
                            imgDefenderGround.SetDesign((GuiDesign)null);
                            imgDefenderGround.SetDesign(groundBattle.Defender.Race.ToString().ToLower());
                        }
                        else
                        {
                            this.imgDefenderGround.SetDesign(modBattleVars.dxResources.GetTexture(ResourceGroup.MinorRaces, modInitiate.players[groundBattle.Defender.ID].RaceDescription.ImageDesingName + ".jpg"));
                        }
                    }
                    catch (Exception) { }
                    // Outside the image try blocks, so a shield lookup failure reaches the outer
                    // catch and hides the panel.
                    this.imgAttackerShieldGround.SetDesign(modBattleVars.dxResources.GetPlayerShield(modInitiate.players[groundBattle.Attacker.ID]));
                    this.imgDefenderShieldGround.SetDesign(modBattleVars.dxResources.GetPlayerShield(modInitiate.players[groundBattle.Defender.ID]));
                    // Only the last entry of the army info lists is shown. With 3 entries, index
                    // is 2. An empty list gives -1, which throws and hides the panel.
                    int index = groundBattle.AttackingArmyInfo.Count-1;
                    this.lblAttackerArmySizeValue.Text = groundBattle.AttackingArmyInfo[index].Size.ToString();
                    this.lblDefenderArmySizeValue.Text = groundBattle.DefendingArmyInfo[index].Size.ToString();

                    this.lblAttackerArmyStrengthValue.Text = groundBattle.AttackingArmyInfo[index].Strength.ToString();
                    this.lblDefenderArmyStrengthValue.Text = groundBattle.DefendingArmyInfo[index].Strength.ToString();

                    this.lblAttackerArmyLost.Text = groundBattle.AttackingArmyInfo[index].BatallionsLost.ToString();
                    this.lblDefenderArmyLost.Text = groundBattle.DefendingArmyInfo[index].BatallionsLost.ToString();
                    // A battle still in progress has no winner yet, so both result labels are
                    // blanked.
                    if (!groundBattle.Active)
                    {
                        if (groundBattle.AttackersWon)
                        {
                            
                            this.lblAttackerWinner.Text = winnerText;
                            this.lblDefenderWinner.Text = loserText;
                        }
                        else
                        {
                            this.lblAttackerWinner.Text = loserText;
                            this.lblDefenderWinner.Text = winnerText;
                        }
                    }
                    else
                    {
                        lblAttackerWinner.Text = "";
                        lblDefenderWinner.Text = "";
                    }
                }
                catch
                {
                    // Any failure, such as a null side or a missing player ID, hides the panel
                    // rather than leaving stale values from the last battle.
                    this.groundBattleContent.Visible = false;
                }
            }
            else
            {
                this.groundBattleContent.Visible = false;
            }
        }

        /// <summary>
        /// Fills the naval panel from a BattleRecorder: title, both sides' portraits, shields,
        /// strengths, results and the eight hull class slots per side. A null battle hides the
        /// panel.
        /// </summary>
        private void UpdateBattleStats(BattleRecorder battle)
        {
            if (battle != null)
            {
                // A system ID of -1 means no planetary system, so the deep space title is used.
                // The year shown is 4750 plus the turn number.
                if (battle.AtPlanetarySystemID != -1)
                    this.battleTitle.Text = theBattleOfText + " " + battle.AtPlanetarySystemName + " - " + yearText + " " + (4750 + battle.TurnNo);
                else
                    this.battleTitle.Text = battleInDeepSpaceText + " - " + yearText + " " + (4750 + battle.TurnNo);

                this.lblAttackerName.Text = battle.Attacker.Name;
                // Same portrait rule as the ground panel: values below 10 use a named design,
                // others a minor race texture. Failures keep the previous image.
                try
                {
                    if ((int)battle.Attacker.Race < 10)
                    {
                        imgAttacker.SetDesign((GuiDesign)null);
                        imgAttacker.SetDesign(battle.Attacker.Race.ToString().ToLower());
                    }
                    else
                    {
                        this.imgAttacker.SetDesign(modBattleVars.dxResources.GetTexture(ResourceGroup.MinorRaces, modInitiate.players[battle.Attacker.ID].RaceDescription.ImageDesingName + ".jpg"));
                    }
                }
                catch (Exception){}
                this.imgAttackerShield.SetDesign(modBattleVars.dxResources.GetPlayerShield(modInitiate.players[battle.Attacker.ID]));
                // Strengths are truncated to int. The "#" format prints nothing for 0, so a side
                // with zero strength shows an empty label.
                this.lblAttackerOffensiveStrengthValue.Text = ((int)battle.Attacker.OffensiveStrength).ToString("#");
                this.lblAttackerDefensiveStrengthValue.Text = ((int)battle.Attacker.DefensiveStrength).ToString("#");
                this.lblAttackerElectronicWarfareValue.Text = ((int)battle.Attacker.ElectronicWarfare).ToString("#");
                this.lblAttackingFleet.Text = battle.Attacker.FleetName;
                this.lblDefenderName.Text = battle.Defender.Name;
                this.imgDefender.SetDesign(battle.Defender.Race.ToString().ToLower());

                try
                {
                    if ((int)battle.Defender.Race < 10)
                    {
                        imgDefender.SetDesign((GuiDesign)null);
                        imgDefender.SetDesign(battle.Defender.Race.ToString().ToLower());
                    }
                    else
                    {
                        this.imgDefender.SetDesign(modBattleVars.dxResources.GetTexture(ResourceGroup.MinorRaces, modInitiate.players[battle.Defender.ID].RaceDescription.ImageDesingName + ".jpg"));
                    }
                }
                catch (Exception) { }
                this.imgDefenderShield.SetDesign(modBattleVars.dxResources.GetPlayerShield(modInitiate.players[battle.Defender.ID]));
                this.lblDefenderOffensiveStrengthValue.Text = ((int)battle.Defender.OffensiveStrength).ToString("#");
                this.lblDefenderDefensiveStrengthValue.Text = ((int)battle.Defender.DefensiveStrength).ToString("#");
                this.lblDefenderElectronicWarfareValue.Text = ((int)battle.Defender.ElectronicWarfare).ToString("#");
                this.lblDefendingFleet.Text = battle.Defender.FleetName;
                // Draw and CapturedPlanet blank both result labels. A result not listed here
                // leaves the labels from the previously shown battle.
                switch (battle.Result)
                {
                    case BattleResult.DefendersWon:
                        this.lblDefenderWinnerBattle.Text = winnerText;
                        this.lblAttackerWinnerBattle.Text = loserText;
                        break;

                    case BattleResult.AttackersWon:
                        this.lblAttackerWinnerBattle.Text = winnerText;
                        this.lblDefenderWinnerBattle.Text = loserText;
                        break;
                    case BattleResult.Draw:
                    case BattleResult.CapturedPlanet: // no special action needed here
                        this.lblAttackerWinnerBattle.Text = "";
                        this.lblDefenderWinnerBattle.Text = "";
                        break;
                }
                Image image;
                // Attacker slots 0 to 7, one per hull class; ShipClassInfo must hold at least 8
                // entries or the indexer throws.
                for (int i = 0; i < 8; ++i)
                {
                    image = controls["imgFleet" + i + "_0"] as Image;
                    image.Hollow = false;
                    image.Enabled = true;
                    // Removing the handlers before conditionally adding them keeps repeated
                    // selections from stacking duplicates. Removing a delegate that is not
                    // subscribed is a no-op in C# events.
                    image.Enter -= new Gadget.Event(image_Enter);
                    image.Exit -= new Gadget.Event(image_Exit);
                    image.Hover -= new Gadget.Event(image_Hover);
                    // image_Enter reads this HullClassInfo back from the hovered image's Data.
                    image.Data = battle.Attacker.ShipClassInfo[i];

                    // Only classes that had ships before the battle are shown and get hover
                    // handlers; hidden slots cannot raise the tooltip.
                    if (battle.Attacker.ShipClassInfo[i].CountBeforeBattle > 0)
                    {
                        image.Visible = true;
                        // Minor race attackers use a shared design prefix, so hull class Scout
                        // maps to "MinorracesScout"; other players combine race name and hull
                        // class name.
                        if (modInitiate.players[battle.Attacker.ID].Active == LostEmpire.GameLogic.PlayerType.MinorRace)
                        {
                            image.SetDesign("Minorraces" + ((HullClasses)i).ToString());
                        }
                        else
                        {
                            image.SetDesign(battle.Attacker.Race.ToString() + ((HullClasses)i).ToString());
                        }
                        image.Enter += new Gadget.Event(image_Enter);
                        image.Exit += new Gadget.Event(image_Exit);
                        image.Hover += new Gadget.Event(image_Hover);

                        (controls["lblFleet" + i + "_0"] as Label).Text = battle.Attacker.ShipClassInfo[i].CountAfterBattle.ToString() + " / " + battle.Attacker.ShipClassInfo[i].CountBeforeBattle.ToString();
                    }
                    else
                    {
                        image.Visible = false;
                    }
                }
                // Defender slots repeat the attacker logic with the _1 controls.
                for (int i = 0; i < 8; ++i)
                {
                    image = controls["imgFleet" + i + "_1"] as Image;
                    image.Hollow = false;
                    image.Enabled = true;
                    image.Enter -= new Gadget.Event(image_Enter);
                    image.Exit -= new Gadget.Event(image_Exit);
                    image.Hover -= new Gadget.Event(image_Hover);
                    image.Data = battle.Defender.ShipClassInfo[i];
                    if (battle.Defender.ShipClassInfo[i].CountBeforeBattle > 0)
                    {
                        image.Visible = true;
                        // Minor race defenders are drawn with the Human hull designs instead of
                        // the Minorraces prefix used for attackers.
                        if (modInitiate.players[battle.Defender.ID].Active == LostEmpire.GameLogic.PlayerType.MinorRace)
                        {
                            image.SetDesign(Race.Human.ToString()+((HullClasses)i).ToString());
                        }
                        else
                        {
                            image.SetDesign(battle.Defender.Race.ToString() + ((HullClasses)i).ToString());
                        }
                        image.Enter += new Gadget.Event(image_Enter);
                        image.Exit += new Gadget.Event(image_Exit);
                        image.Hover += new Gadget.Event(image_Hover);

                        (controls["lblFleet" + i + "_1"] as Label).Text = battle.Defender.ShipClassInfo[i].CountAfterBattle.ToString() + " / " + battle.Defender.ShipClassInfo[i].CountBeforeBattle.ToString();
                    }
                    else
                    {
                        image.Visible = false;
                    }

                }

                // The naval panel is shown only after every field is filled; the ground panel is
                // hidden so only one is visible.
                this.battleContent.Visible = true;
                this.groundBattleContent.Visible = false;
            }
            else
            {
                this.battleContent.Visible = false;
            }
        }

        /// <summary>
        /// Moves the tooltip to follow the mouse while it hovers over a fleet image.
        /// </summary>
        private void image_Hover(Gadget source, float x, float y)
        {
            // The offset of 10 and 20 keeps the frame off the cursor. Mouse coordinates are
            // multiplied by the GUI input scales to convert them to GUI units.
            hullClassInfo.X = (framework.InputManager.MouseX + 10) * gui.InputScales[0];
            hullClassInfo.Y = (framework.InputManager.MouseY + 20) * gui.InputScales[1];
            // Only the right edge is clamped. With ScreenWidth 1024 and Width 300, an X of 900
            // becomes 724.
            if (hullClassInfo.X + hullClassInfo.Width > gui.ScreenWidth)
            {
                hullClassInfo.X = gui.ScreenWidth - hullClassInfo.Width;
            }
        }

        /// <summary>
        /// Hides the tooltip when the pointer leaves a fleet image.
        /// </summary>
        private void image_Exit(Gadget source, float x, float y)
        {
            hullClassInfo.Visible = false;
        }

        /// <summary>
        /// Shows the tooltip and fills it for the hovered hull class, using the HullClassInfo that
        /// UpdateBattleStats stored in the image's Data.
        /// </summary>
        void image_Enter(Gadget source, float x, float y)
        {
            hullClassInfo.Visible = true;
            // Scout is the default if the source matches no fleet image.
            HullClasses hullClass = HullClasses.Scout;
            // Finds the hull class as the slot number j of the matching control, on either side.
            // The break ends only the inner loop; the outer loop finds no second match, so the
            // value stays.
            for (int i = 0; i < 2; ++i)
            {
                for (int j = 0; j < 8; ++j)
                {
                    if (source == controls["imgFleet" + j + "_" + i])
                    {
                        hullClass = (HullClasses)j;
                        break;
                    }
                }
            }

            lblHullClassName.Text = LanguageData.getHullClassName(hullClass, GameData.Language);
            // Data is set for every slot in UpdateBattleStats; the handler is only attached to
            // visible slots.
            BattleRecorder.PlayerInfo.HullClassInfo infoClass = (source.Data as BattleRecorder.PlayerInfo.HullClassInfo);
            lblAverageHitpointsValue.Text = infoClass.AverageHitpoints.ToString();
            lblAverageAttackPowerValue.Text = infoClass.AverageAttackPower.ToString();
            lblAverageDefensivePowerValue.Text = infoClass.AverageDefensivePower.ToString();
            lblAverageCombatSpeedValue.Text = infoClass.AverageCombatSpeed.ToString();

            // Each of the three lists is cleared and shows at most the first three entries from
            // its source, in source order.
            lstBestWeapons.ClearItems();
            lstBestWeapons.ItemsShowed = 3;
            int count = 0;
            foreach (BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo info in infoClass.BestWeapons)
            {
                lstBestWeapons.AddItem(info.Name, "tahoma", 14);
                count++;
                if (count >= 3)
                    break;
            }

            lstBestEquipment.ClearItems();
            lstBestEquipment.ItemsShowed = 3;
            count = 0;
            foreach (BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo info in infoClass.BestEquipment)
            {
                lstBestEquipment.AddItem(info.Name, "tahoma", 14);
                count++;
                if (count >= 3)
                    break;
            }

            lstBestElectronics.ClearItems();
            lstBestElectronics.ItemsShowed = 3;
            count = 0;
            foreach (BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo info in infoClass.BestElectronics)
            {
                lstBestElectronics.AddItem(info.Name, "tahoma", 14);
                count++;
                if (count >= 3)
                    break;
            }
        }
        /// <summary>
        /// Supplies the prefix "Battle" that this window gives the base Window through its
        /// override.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get { return "Battle"; }
        }
    }
}
