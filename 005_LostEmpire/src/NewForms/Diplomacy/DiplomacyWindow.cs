/*
 * Drives the diplomacy screen: when shown, it lists the other active players in nine race slots,
 * and choosing a slot fills the detail area with influence, pacts, relation sliders, attitude,
 * pending negotiations and assigned leaders for that opponent. The slot lists built in SetupArrays
 * are parallel, so slot i pairs a race button, two influence labels and allPlayers[i]. Pressing an
 * action button opens an influence popup. Buying from it records an InfluenceEvent in the player's
 * negotiations, charges its cost and rebuilds the detail area. Leader dropdowns and list boxes
 * move diplomats and spies onto or off the current opponent. currentOpponent links these steps:
 * UpdateRaceInfo sets it, the handlers read it, and hiding the window clears it.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Diplomacy;
using ExcelLoader;
using GameUI;

namespace LostEmpire.NewForms.Diplomacy
{
    class DiplomacyWindow : Window
    {
        /// <summary>
        /// Hidden as soon as this window is shown, and given a contact message when the negotiate
        /// button is pressed.
        /// </summary>
        private Contact.ContactWindow contactWindow;
        private Button close;

        private Frame framePlayers;

        private Frame frameDiplomaticActions,frameSpyActions;
        private Frame frameAttitude;
        private Frame frameRaceInfo;
        private Frame frame;

        private Image diplomacyPanel;

        private Label frameDiplomaticActionsHeading;
        private Label frameSpyActionsHeading;
        private Label frameAttitudeHeading;
        private Label windowHeading;

        private Button race0;
        private Button race1;
        private Button race2;
        private Button race3;
        private Button race4;
        private Button race5;
        private Button race6;
        private Button race7;
        private Button race8;


        /// <summary>
        /// Nine race slot buttons, filled in SetupArrays from race0..race8. Index i here matches
        /// index i in allPlayers, allInfluences and allInflTurn, and race_Released turns a button
        /// back into its index.
        /// </summary>
        private List<Button> raceImages = new List<Button>(9);

        private Image imgInfl0;
        private Label lblInfTotal0;
        private Label lblInfTurn0;
        private Image imgInfl1;
        private Label lblInfTotal1;
        private Label lblInfTurn1;
        private Image imgInfl2;
        private Label lblInfTotal2;
        private Label lblInfTurn2;
        private Image imgInfl3;
        private Label lblInfTotal3;
        private Label lblInfTurn3;
        private Image imgInfl4;
        private Label lblInfTotal4;
        private Label lblInfTurn4;
        private Label lblInfTurn5;
        private Label lblInfTotal5;
        private Image imgInfl5;
        private Label lblInfTurn6;
        private Label lblInfTotal6;
        private Image imgInfl6;
        private Label lblInfTurn7;
        private Label lblInfTotal7;
        private Image imgInfl7;
        private Label lblInfTurn8;
        private Label lblInfTotal8;
        private Image imgInfl8;

        /// <summary>
        /// Opponents shown in the race slots, rebuilt each time the window is shown. Entries past
        /// the real opponents are null, so every slot index can be read safely.
        /// </summary>
        private List<Player> allPlayers = new List<Player>(9);
        /// <summary>
        /// Total-influence label for each slot, in the same order as raceImages.
        /// </summary>
        private List<Label> allInfluences = new List<Label>(9);

        /// <summary>
        /// Per-turn influence gain label for each slot, in the same order as raceImages.
        /// </summary>
        private List<Label> allInflTurn = new List<Label>(9);

        private Frame playerSelectionFrame;
        private Label lblYourInfluence;
        private Label lbInflTotal;
        private Label activePacts;
        /// <summary>
        /// Indexed by the integer value of PactTypes. Index 0 is non-aggression, 1 trade, 2
        /// combined forces and 3 alliance, which is also the order of InfluenceActions.Pacts used
        /// for the names.
        /// </summary>
        private Label[] pactDurations = new Label[4];
        private Label[] pactTexts = new Label[4];
        private Label nonAggessionPact;
        private Label combinedForcesPact;
        private Label tradePact;
        private Label alliancePact;
        private Label pactsTurnsLeft;
        private Label allianceDuration;
        private Label tradeDuration;
        private Label combinedForcesDuration;
        private Label nonAgressionDuration;
        private Label raceName;
        private Label attitudeHeading;
        private Label currentAttitude;
        private Label dPGovernment;
        private Label dPGovernmentLine;
        private Label dPRacialLine;
        private Label dPRacial;
        private Label dPFriends;
        private Label dPFriendsLine;
        private Label dPHistory;
        private Label dPHistoryLine;
        private Label dPAlignment;
        private Label dPAlignmentLine;
        private Label dPMilitary;
        private Label dPMilitaryLine;
        private Label dPExpansion;
        private Label dPExpansionLine;
        private Label dPEconomy;
        private Label dPEconomyLine;
        private Label dPTechnology;
        private Label dPTechnologyLine;

        /// <summary>
        /// Sized by the number of Relation enum values. UpdateRaceInfo gives the slider at index i
        /// the value for (Relation)i, so the order in SetupArrays has to follow the enum.
        /// </summary>
        private HSlider[] relations = new HSlider[Enum.GetValues(typeof(Relation)).Length];
        private HSlider dPGovernmentSlider;
        private HSlider dPRacialSlider;
        private HSlider dPFriendsSlider;
        private HSlider dPHistorySlider;
        private HSlider dPAlignmentSlider;
        private HSlider dPMilitarySlider;
        private HSlider dPExpansionSlider;
        private HSlider dPEconomySlider;
        private HSlider dPTechnologySlider;
        private HSlider dPAttitudeSlider;

        private Frame frameLeaders;
        private Label lblAssignDiplomat;
        private DropDown ddAssignDiplomat;
        private ListBox lbDiplomats;
        private Label lblDiplomatsAssigned;
        private Label lblInfFromDiplo;
        private Label lblInfDipvalue;
        private Label lblAssignSpy;
        private DropDown ddAssignSpy;
        private ListBox lbSpies;
        private Label lblSpiesAssigned;
        private Label lblInfFromSpies;
        private Label lblInfSpiesvalue;

        private Image shield;
        private Button btnHelp;

        private Button btnContact;

        /// <summary>
        /// Localised captions for the six diplomatic action buttons. Entry i is the caption of
        /// negotiateDip[i], so the order set in the language handler must match the button order.
        /// </summary>
        private List<string> dipActionStrings = new List<string>(); 

        private Button dipActionNeg1;
        private Button dipActionNeg2;
        private Button dipActionNeg3;
        private Button dipActionNeg4;
        private Button dipActionNeg5;
        private Button dipActionNeg6;


        /// <summary>
        /// Diplomatic action buttons. SetupArrays stores 0 to 5 in their Data, and
        /// negotiate_Released casts that value to the InfluenceAction to open.
        /// </summary>
        private List<Button> negotiateDip = new List<Button>(6);

        /// <summary>
        /// Localised captions for the four spy buttons. Entry i belongs to negotiateSpy[i].
        /// </summary>
        private List<string> spyActionStrings = new List<string>();
        private Button spyActionNeg1;
        private Button spyActionNeg2;
        private Button spyActionNeg3;
        private Button spyActionNeg4;

        /// <summary>
        /// Spy action buttons. Their Data holds 6 to 9, so the spy actions carry on the
        /// InfluenceAction numbering after the six diplomatic ones.
        /// </summary>
        private List<Button> negotiateSpy = new List<Button>(4);

        private InfluencePopup diploPopup;
        /// <summary>
        /// Holds -1, which no button's Data produces, until an action button is pressed. It is then
        /// the action that popup_buy files the negotiation under.
        /// </summary>
        private InfluenceAction currentAction = (InfluenceAction)(-1);

        /// <summary>
        /// Opponent whose details are shown. It also decides whether the shield and video must be
        /// reloaded, and it gates the per-frame video copy in Update.
        /// </summary>
        private Player currentOpponent = null;
        private Image currentImage;

        /// <summary>
        /// Negotiation being put together in the open popup. It is created in negotiate_Released
        /// before any dropdown handler can write to it.
        /// </summary>
        private InfluenceEvent currentNegotiation;

        private Image imgBarAttitude;
        private Image imgBarLeaders;

        private Sheet languageSheet;
        /// <summary>
        /// Localised suffixes added to action captions when a negotiation is pending or an embassy
        /// exists.
        /// </summary>
        private string Established, Pending;
        /// <summary>
        /// True while UpdateLeaders rebuilds the leader lists. The Changed handlers return early
        /// while it is set, so clearing and filling the lists is not taken as a user choosing a
        /// leader.
        /// </summary>
        private bool fillingLeaderData = false;

        public DiplomacyWindow(Player player, GameUI.Gui gui, Contact.ContactWindow contactWindow, Dictionary<string, Sheet> sheetData)
            :base(player, gui, "Configuration\\Interface\\DiplomacyWindow.xml")
        {
            this.contactWindow = contactWindow;
            ReadControls();
            // The sheet must be stored before the language handler is called directly at the end
            // of the constructor.
            languageSheet = sheetData["LANG_Diplomacy"];

            // The popup must exist before SetupEvents, which subscribes to its buy and cancel
            // events.
            diploPopup = new InfluencePopup(player, gui);
            SetupArrays();      
            SetupEvents();
            // The relation and attitude sliders only display values. UpdateRaceInfo also disables
            // the relation sliders each time it resets them.
            dPAttitudeSlider.Enabled = false;
            dPAlignmentSlider.Enabled = false;
            dPEconomySlider.Enabled = false;
            dPExpansionSlider.Enabled = false;
            dPFriendsSlider.Enabled = false;
            dPGovernmentSlider.Enabled = false;
            dPHistorySlider.Enabled = false;
            dPMilitarySlider.Enabled = false;
            dPRacialSlider.Enabled = false;
            dPTechnologySlider.Enabled = false;

            WindowShown += new WindowEventWithSender(DiplomacyWindow_WindowShown);
            WindowHidden += new WindowEventWithSender(DiplomacyWindow_WindowHidden);
           
            diploPopup.SubscribeDropDownChanged(new Gadget.Event(Diplopopup_DropdownChanged));
            loadLanguage += new WindowEventString(DiplomacyWindow_loadLanguage);
            // Applies the current language once at construction. Later language changes come
            // through the loadLanguage event subscribed above.
            DiplomacyWindow_loadLanguage(GameData.Language);

            //fix for rendering of dropdowns:
            ddAssignDiplomat.ItemsShowed = 0;
            // Sets white text for all four text states of the dropdown.
            ddAssignDiplomat.SetTextStateColors(new GameUI.Color(255,255,255), new GameUI.Color(255,255,255), new GameUI.Color(255,255,255), new GameUI.Color(255,255,255));
            ddAssignSpy.ItemsShowed = 0;
            ddAssignSpy.SetTextStateColors(new GameUI.Color(255, 255, 255), new GameUI.Color(255, 255, 255), new GameUI.Color(255, 255, 255), new GameUI.Color(255, 255, 255));

            // Sets ItemsShowed to 0 on both leader list boxes, as was done for the dropdowns.
            lbDiplomats.ItemsShowed = 0;
            lbSpies.ItemsShowed = 0;


            btnHelp.Released += new Gadget.Event(btnHelp_Released);
        }

        void btnHelp_Released(Gadget source, float x, float y)
        {
            // Opens the tutorial help page for the diplomacy window.
            GameData.tutorialManager.ShowHelp(LostEmpire.GameLogic.Tutorials.TutorialWindows.diplomacy);
        }
 
        void DiplomacyWindow_loadLanguage(string data)
        {
            // Loads every section of the diplomacy sheet for the given language code. Only the
            // "Headings" section is used, and each key below must exist in it, or the dictionary
            // lookup throws.
            var languageSections = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);
            Dictionary<string,string> headingLanguageData = languageSections["Headings"].LanguageList;
            windowHeading.Text = headingLanguageData["window"];
            frameAttitudeHeading.Text = headingLanguageData["diplomaticStatus"];
            frameDiplomaticActionsHeading.Text = headingLanguageData["diplomaticActions"];
            frameSpyActionsHeading.Text = headingLanguageData["spyActions"];

            lblYourInfluence.Text = headingLanguageData["yourInfluence"];
            activePacts.Text = headingLanguageData["activePacts"];
            pactsTurnsLeft.Text = headingLanguageData["turnsLeft"];
            // Pact names come from the game data rather than the sheet. Indices 0 to 3 follow the
            // same order as pactTexts.
            nonAggessionPact.Text = GameLogic.Diplomacy.InfluenceActions.Pacts[0].Name;
            tradePact.Text = GameLogic.Diplomacy.InfluenceActions.Pacts[1].Name;
            combinedForcesPact.Text = GameLogic.Diplomacy.InfluenceActions.Pacts[2].Name;
            alliancePact.Text = GameLogic.Diplomacy.InfluenceActions.Pacts[3].Name;

            //attitude:
            btnContact.Text = headingLanguageData["negotiate"];
            dPGovernment.Text = headingLanguageData["government"];
            dPRacial.Text = headingLanguageData["racial"];
            dPFriends.Text = headingLanguageData["relations"];
            dPHistory.Text = headingLanguageData["history"];
            dPAlignment.Text = headingLanguageData["alignment"];
            dPMilitary.Text = headingLanguageData["military"];
            dPExpansion.Text = headingLanguageData["expansion"];
            dPEconomy.Text = headingLanguageData["economy"];
            dPTechnology.Text = headingLanguageData["technology"];
            attitudeHeading.Text = headingLanguageData["attitude"];
            
            //diplomatic actions:
            dipActionStrings.Clear();
            spyActionStrings.Clear();
            // The order matches the buttons whose Data is 0 to 5.
            dipActionStrings.Add(headingLanguageData["embassy"]);
            dipActionStrings.Add(headingLanguageData["lobbying"]);
            dipActionStrings.Add(headingLanguageData["acquireStarmap"]);
            dipActionStrings.Add(headingLanguageData["scienceInformation"]);
            dipActionStrings.Add(headingLanguageData["acquireScience"]);
            dipActionStrings.Add(headingLanguageData["acquireSystem"]);
            // The order matches the spy buttons whose Data is 6 to 9.
            spyActionStrings.Add(headingLanguageData["sabotageImprovement"]);
            spyActionStrings.Add(headingLanguageData["sabotageFleet"]);
            spyActionStrings.Add(headingLanguageData["spyOnFleet"]);
            spyActionStrings.Add(headingLanguageData["assassinateLeader"]);

            lblInfFromDiplo.Text = headingLanguageData["influenceDiplomats"];
            lblInfFromSpies.Text = headingLanguageData["influenceSpies"];
            lblDiplomatsAssigned.Text = headingLanguageData["diplomatsAssigned"];
            lblSpiesAssigned.Text = headingLanguageData["spiesAssigned"];
            lblAssignDiplomat.Text = headingLanguageData["assignDiplomat"];
            lblAssignSpy.Text = headingLanguageData["assignSpy"];

            // Kept in fields because UpdateRaceInfo adds them to button captions each time it
            // runs.
            Established = headingLanguageData["established"];
            Pending = headingLanguageData["pending"];

            close.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);

        }

        void DiplomacyWindow_WindowHidden(Window sender)
        {
            // Stops the race video and blanks the portrait. Clearing currentOpponent makes the
            // next UpdateRaceInfo reload the shield and restart the video, even for the same
            // opponent.
            modBattleVars.dxResources.StopPlayback();
            currentImage.SetDesign("");
            currentOpponent = null;         
        }

        
        /// <summary>
        /// Called from outside, presumably every frame. While an opponent is shown it copies the
        /// current video texture into the portrait image, so the race video plays in the window.
        /// </summary>
        public void Update()
        {
            if (currentOpponent != null)
            {
                currentImage.SetDesign(modBattleVars.dxResources.VideoTexture);
            }
        }

        void DiplomacyWindow_WindowShown(Window sender)
        {
            // Rebuilds the slot-to-player mapping each time the window opens, so players who were
            // added or removed since the last opening are reflected.
            contactWindow.InstaHide();
            allPlayers.Clear();
            // Opponents fill the slots in the enumeration order of ActivePlayers, leaving out the
            // viewing player.
            foreach (Player loopPlayer in modInitiate.ActivePlayers.Values)
            {
                if (loopPlayer != player)
                {
                    allPlayers.Add(loopPlayer);
                }
            }
            // Pads the list with nulls up to the slot count. With 3 opponents, i runs from 2 to 8
            // and adds seven nulls, giving ten entries. Every one of the nine slot indices can
            // then be read, and a null slot is drawn empty.
            for (int i = allPlayers.Count - 1; i < raceImages.Count; i++)
            {
                allPlayers.Add(null);
            }

            UpdateWindow(); //shows race config
        }

        void Diplopopup_DropdownChanged(Gadget gadget, float x, float y)
        {
            // Simple popups have no dropdowns. Every other popup type has a top dropdown, and
            // Advanced2 also has a bottom one. Each selected item's Data becomes the object of the
            // negotiation.
            if (diploPopup.Type != PopupType.Simple && diploPopup.DropDownMenuTop.SelectedItem != null)
            {
                currentNegotiation.negotiationObjectTop = diploPopup.DropDownMenuTop.SelectedItem.Data;
            }
            if (diploPopup.Type == PopupType.Advanced2 && diploPopup.DropDownMenuBottom.SelectedItem != null)
            {
                currentNegotiation.negotiationObjectBottom = diploPopup.DropDownMenuBottom.SelectedItem.Data;
            }

            // Recalculates the cost shown in the popup from the objects just chosen.
            InfluenceActions.SetNewPopupCost(currentNegotiation, diploPopup);
        }

        private void UpdateWindow()
        {
            // A slot shows a race only if its entry is a real player whom the viewing player
            // knows. The label text uses the total influence and the signed per-turn gain. For
            // example, a gain of 4 shows "+4", -2 shows "-2" and 0 shows "+0".
            for (int i = 0; i < raceImages.Count; i++)
            {
                if (allPlayers[i] != null && player.KnowsPlayer(allPlayers[i]))
                {
                    raceImages[i].SetDesign(allPlayers[i].RaceDescription.ImageDesingName);
                    raceImages[i].Enabled = true;
                    allInfluences[i].Visible = true;
                    allInflTurn[i].Visible = true;
                    allInfluences[i].Text = player.Diplomacy.Influence(allPlayers[i]).ToString();
                    allInflTurn[i].Text = player.Administration.InfluenceGain(allPlayers[i]).ToString("+#;-#;+0");
                }
                else
                {
                    // Unknown or empty slots get the placeholder design, cannot be clicked, and
                    // hide their influence labels.
                    raceImages[i].SetDesign("NoRace");
                    raceImages[i].Enabled = false;
                    allInfluences[i].Visible = false;
                    allInflTurn[i].Visible = false;
                }

            }
            // Selects the first known opponent in ActivePlayers order, which is also the slot
            // order. It returns right after, so exactly one opponent's details are loaded, or the
            // empty view if none is known.
            foreach (Player opponent in modInitiate.ActivePlayers.Values)
            {
                if (player != opponent && player.KnowsPlayer(opponent))
                {
                    UpdateRaceInfo(opponent); return;
                }
            }
            UpdateRaceInfo(null);
        }

        /// <summary>
        /// Fills the detail area for one opponent, or clears it when opponent is null. It starts by
        /// resetting the attitude slider to -50..50 and each relation slider to -10..10, all at
        /// zero.
        /// </summary>
        private void UpdateRaceInfo(Player opponent)
        {
            dPAttitudeSlider.MinValue = -50;
            dPAttitudeSlider.MaxValue = 50;
            dPAttitudeSlider.Value = 0;
            foreach (HSlider slider in relations)
            {
                slider.MaxValue = 10;
                slider.MinValue = -10;
                slider.Value = 0;
                slider.Enabled = false;
            }

            // Empties the leader controls here, so the null branch leaves them empty. For a real
            // opponent, UpdateLeaders refills them.
            ddAssignDiplomat.ClearItems();
            ddAssignSpy.ClearItems();
            lbDiplomats.ClearItems();
            lbSpies.ClearItems();
           
            // Null means no opponent is known. Everything is hidden, disabled or blanked, and the
            // action buttons fall back to their plain captions.
            if (opponent == null)
            {
                //player has no known players
                playerSelectionFrame.Visible = false;
                btnContact.Enabled = false;
                currentImage.SetDesign("NoRace");
                // Hides all four pact rows, because there is no opponent to have pacts with.
                for (int i = 0; i < 4; i++)
                {
                    pactDurations[i].Visible = false;
                    pactTexts[i].Visible = false;
                }

                for (int i = 0; i < negotiateDip.Count; i++)
                {
                    negotiateDip[i].Enabled = false;
                    negotiateDip[i].Text = dipActionStrings[i];
                }
                for (int i = 0; i < negotiateSpy.Count; i++)
                {
                    negotiateSpy[i].Enabled = false;
                    negotiateSpy[i].Text = spyActionStrings[i];
                }

                lbInflTotal.Text = "";
                dPGovernmentLine.Text = "";
                dPRacialLine.Text = "";
                dPAlignmentLine.Text = "";
                dPFriendsLine.Text = "";
                dPHistoryLine.Text = "";
                dPMilitaryLine.Text = "";
                dPExpansionLine.Text = "";
                dPEconomyLine.Text = "";
                dPTechnologyLine.Text = "";

                lblInfDipvalue.Text = "";
                lblInfSpiesvalue.Text = "";
                raceName.Text = "";
                currentAttitude.Text = "";
                shield.Visible = false;
            }
            else
            {
                #region non-dummy player

                // Shows the player's total influence with this opponent.
                lbInflTotal.Text = player.Diplomacy.Influence(opponent).ToString();

                // Button i stands for InfluenceAction i. A button is disabled and marked pending
                // while a negotiation for that action is already stored for this opponent. This
                // also keeps popup_buy from adding the same action key twice.
                for (int i = 0; i < negotiateDip.Count; i++)
                {
                    if (player.Diplomacy.DiplomaticNegotiations[opponent].ContainsKey((InfluenceAction)i))
                    {
                        negotiateDip[i].Enabled = false;
                        negotiateDip[i].Text = dipActionStrings[i] + " " + Pending;
                    }
                    else
                    {
                        negotiateDip[i].Enabled = true;
                        negotiateDip[i].Text = dipActionStrings[i];
                    }
                }
                // Once an embassy exists, the first button stays disabled with the established
                // suffix, whatever the pending check above set.
                if (player.Diplomacy.HasEmbasyWith(opponent))
                {
                    negotiateDip[0].Enabled = false;
                    negotiateDip[0].Text = dipActionStrings[0] + Established;
                }

                // Spy buttons look up their action by the Data value (6 to 9) rather than their
                // list index, because their list index starts at 0.
                for (int i = 0; i < negotiateSpy.Count; i++)
                {
                    if (player.Diplomacy.DiplomaticNegotiations[opponent].ContainsKey((InfluenceAction)(int)negotiateSpy[i].Data))
                    {
                        negotiateSpy[i].Enabled = false;
                        negotiateSpy[i].Text = spyActionStrings[i] + " " + Pending;
                    }
                    else
                    {
                        negotiateSpy[i].Enabled = true;
                        negotiateSpy[i].Text = spyActionStrings[i];
                    }
                }
               
                // Puts the highlight frame over this opponent's slot. The slot index is where the
                // opponent sits in allPlayers.
                SetSelectionFramePosition(raceImages[allPlayers.IndexOf(opponent)]);
                raceName.Text = opponent.Name;

                // Shows a pact row only if the pact exists. A turn count of 0 or less is shown as
                // "-".
                for (int i = 0; i < 4; i++)
                {
                    if (player.Diplomacy.HasPactWith(opponent, (PactTypes)i))
                    {
                        int turnsLeft = player.Diplomacy.GetPact(opponent, (PactTypes)i).TurnsLeft;
                        if (turnsLeft > 0)
                        {
                            pactDurations[i].Text = turnsLeft.ToString();
                        }
                        else
                        {
                            pactDurations[i].Text = "-";
                        }
                        pactDurations[i].Visible = true;
                        pactTexts[i].Visible = true;
                    }
                    else
                    {
                        pactDurations[i].Visible = false;
                        pactTexts[i].Visible = false;
                    }
                }
                // The opponent's view of each relation factor, measured against the player, sets
                // the slider at the same index.
                for (int i = 0; i < Enum.GetValues(typeof(Relation)).Length; i++)
                {
                    relations[i].Value = opponent.Diplomacy.CalculateRelation((Relation)i, player);
                }
                // The negotiate button is disabled while a negotiation with this opponent is in
                // progress.
                if (!player.Diplomacy.GetDiplomaticRelation(opponent.Index).CurrentlyNegotiating)
                {
                    btnContact.Enabled = true;
                }
                else
                {
                    btnContact.Enabled = false;
                }

                // Standing fills the attitude slider, which was just reset to the -50..50 range.
                dPAttitudeSlider.Value = opponent.GetStanding(player);
                currentAttitude.Text = opponent.GetAttitudeText(player);
                // Each text line is paired with the Relation factor of the caption above it. The
                // alignment line uses Relation.EnaisBythos, and the technology line uses
                // Relation.Science.
                dPGovernmentLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Government);
                dPRacialLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Racial);
                dPAlignmentLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.EnaisBythos);
                dPFriendsLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Friends);
                dPHistoryLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.PastEvent);
                dPMilitaryLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Military);
                dPExpansionLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Expansion);
                dPEconomyLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Economy);
                dPTechnologyLine.Text = opponent.Diplomacy.GetRelationText(player, Relation.Science);

                // Loads the shield and starts the looping race video only when the shown opponent
                // changes. Refreshing the same opponent, for example after a purchase, does not
                // restart the video.
                if (currentOpponent != opponent)
                {
                    shield.SetDesign(modBattleVars.dxResources.GetPlayerShield(opponent));
                    shield.Visible = true;
                    modBattleVars.dxResources.PlayFile(@"Pictures\Video\" + opponent.RaceDescription.ImageDesingName + ".wmv", Oblato.VideoPlayback.VideoOptions.Repeat);
                }
                UpdateLeaders(opponent);
                #endregion
            }

            // Stored last, so the opponent comparison above still sees the previous opponent.
            currentOpponent = opponent;
        }

        /// <summary>
        /// Rebuilds the leader controls for one opponent. The dropdowns list diplomats and spies
        /// who could be moved onto this opponent. The list boxes list those already targeting it.
        /// </summary>
        private void UpdateLeaders(Player opponent)
        {
            // The flag stays set until the end of the method, so the Changed events raised by
            // clearing, adding and reselecting do not assign or unassign leaders.
            fillingLeaderData = true;
            ddAssignDiplomat.ClearItems();
            ddAssignSpy.ClearItems();
            lbDiplomats.ClearItems();
            lbSpies.ClearItems();

            foreach (Leader leader in player.Leaders.Values)
            {
                // Leaders aimed at another player show that player's name in brackets, so the user
                // can see that picking them moves them away.
                if (leader.Position == LeaderPositions.Diplomat && leader.Target != opponent)
                {
                    if (leader.Target != null)
                    {
                        ddAssignDiplomat.AddItem(leader.Name + " (" + leader.Target.Name + ")", "font", 18).Data = leader;
                    }
                    else
                    {

                        ddAssignDiplomat.AddItem(leader.Name, "font", 18).Data = leader;
                    }
                }
                else if (leader.Position == LeaderPositions.Spy && leader.Target != opponent)
                {
                    if (leader.Target != null)
                    {
                        ddAssignSpy.AddItem(leader.Name + " (" + leader.Target.Name + ")", "font", 18).Data = leader;
                    }
                    else
                    {

                        ddAssignSpy.AddItem(leader.Name, "font", 18).Data = leader;
                    }
                }
            }
            // No entry is preselected, so choosing any leader fires a real change.
            ddAssignDiplomat.SelectedIndex = -1;
            ddAssignSpy.SelectedIndex = -1;

            // An empty dropdown gets a single blank entry selected and is disabled, so it shows as
            // an empty box that cannot be opened.
            if (ddAssignDiplomat.Items.Count == 0)
            {
                ddAssignDiplomat.AddItem(" ", "font");
                ddAssignDiplomat.SelectedIndex = 0;
                ddAssignDiplomat.Enabled = false;
            }
            else
            {
                ddAssignDiplomat.Enabled = true;
            }
            if (ddAssignSpy.Items.Count == 0)
            {
                ddAssignSpy.AddItem(" ", "font");
                ddAssignSpy.SelectedIndex = 0;
                ddAssignSpy.Enabled = false;
            }
            else
            {
                ddAssignSpy.Enabled = true;
            }


            // Leaders targeting this opponent are listed with their skill as a whole percentage.
            // For example, a JobSkill of 0.75 shows "skill (75%)".
            foreach (Leader leader in player.Leaders.Values)
            {
                if (leader.Position == LeaderPositions.Diplomat && leader.Target == opponent)
                {
                    lbDiplomats.AddItem(leader.Name + " skill (" + leader.JobSkill.ToString("0%") + ")", "font", 18).Data = leader;
                }
                else if (leader.Position == LeaderPositions.Spy && leader.Target == opponent)
                {
                    lbSpies.AddItem(leader.Name + " skill (" + leader.JobSkill.ToString("0%") + ")", "font", 18).Data = leader;
                }
            }

            // Shows the signed influence gain from diplomats and from spies, using the same format
            // as the slot labels.
            lblInfDipvalue.Text =  player.Administration.InfluenceGainDiplomats(opponent).ToString("+#;-#;+0");
            lblInfSpiesvalue.Text = player.Administration.InfluenceGainSpies(opponent).ToString("+#;-#;+0");
            
            fillingLeaderData = false;
        }

        /// <summary>
        /// Centres the frame on the given slot button. For example, with a frame 80 wide and a
        /// button 64 wide, the frame's X is the button's X minus 8, so it overhangs by 8 on each
        /// side. Y is handled the same way.
        /// </summary>
        private void SetSelectionFramePosition(Button image)
        {                        
            playerSelectionFrame.X = image.X - (playerSelectionFrame.Width - image.Width) / 2;
            playerSelectionFrame.Y = image.Y - (playerSelectionFrame.Height - image.Height) / 2;            
            playerSelectionFrame.Visible = true;
        }



        private void contact_Released(Gadget source, float x, float y)
        {
            // Reads the opponent before hiding. If hiding raises WindowHidden, its handler sets
            // currentOpponent to null.
            Player opponent = currentOpponent; 
            Visible = false;
            // Hands the contact window a message from the player to the opponent.
            contactWindow.SetContactMessage(GameLogic.Diplomacy.DiploMessageHandler.CreatePlayerAskMessage(player, opponent));
        }

        private void negotiate_Released(Gadget source, float x, float y)
        {
            // The button's Data is the InfluenceAction number. Dip buttons hold 0 to 5 and spy
            // buttons hold 6 to 9. The popup is set up for that action first, so its size and type
            // are known before it is centred.
            InfluenceActions.SetPopupWindow((InfluenceAction)((source as Button).Data), diploPopup, player, currentOpponent);
            // Centres the popup on the diplomacy panel. For example, with the panel at X 100 and
            // 600 wide and the popup 200 wide, X = 100 + 300 - 100 = 300.
            diploPopup.X = diplomacyPanel.X + diplomacyPanel.Width / 2 - diploPopup.Width / 2;
            diploPopup.Y = diplomacyPanel.Y + diplomacyPanel.Height / 2 - diploPopup.Height / 2;
            currentAction = (InfluenceAction)((source as Button).Data);
            diploPopup.Visible = true;
            // The negotiation must exist before the dropdowns are given a selection below, because
            // Diplopopup_DropdownChanged writes into it.
            currentNegotiation = new InfluenceEvent(player, currentOpponent);
            currentNegotiation.action = currentAction;
            InfluenceActions.SetNewPopupCost(currentNegotiation, diploPopup);

            // Selects the first entry of each dropdown the popup type has, so popup_buy always
            // finds a selected item to read.
            if (diploPopup.Type != PopupType.Simple)
            {
                diploPopup.DropDownMenuTop.SelectedIndex = 0;
            }
            if (diploPopup.Type == PopupType.Advanced2)
            {
                diploPopup.DropDownMenuBottom.SelectedIndex = 0;
            }
        }

        private void popup_cancel(Gadget source, float x, float y) 
        {
            diploPopup.Visible = false;
        }

        private void popup_buy(Gadget source, float x, float y)
        {
            // Stores the chosen action and the objects currently selected in the dropdowns, then
            // files the negotiation under that action for this opponent. After that the cost is
            // deducted and the purchase event is raised.
            diploPopup.Visible = false;
            
            currentNegotiation.action = currentAction;
            
            if (diploPopup.Type != PopupType.Simple)
            {
                currentNegotiation.negotiationObjectTop = diploPopup.DropDownMenuTop.SelectedItem.Data;
            } 
            if (diploPopup.Type == PopupType.Advanced2)
            {
                currentNegotiation.negotiationObjectBottom = diploPopup.DropDownMenuBottom.SelectedItem.Data;
            }
            // Dictionary Add throws if the key already exists. This is avoided because
            // UpdateRaceInfo disables the buttons of actions that are already pending.
            player.Diplomacy.DiplomaticNegotiations[currentOpponent].Add(currentAction, currentNegotiation);
            InfluenceActions.SubtractInfluenceActionCost(currentNegotiation);

            GameEventsManager.Instance.RaiseEvent(GameEvents.diplomacy_PlayerBoughtNegotiation, player);

            // The refresh marks the bought action as pending and updates the influence total.
            UpdateRaceInfo(currentOpponent);
        }

        bool CheckIfActionPossible(InfluenceAction action, Player opponenet)
        {
            switch (action)
            {
                case InfluenceAction.Embassy:
                    return !player.Diplomacy.IsAtWar(opponenet);
                case InfluenceAction.Lobbying:
                    return !player.Diplomacy.IsAtWar(opponenet);
                case InfluenceAction.AquireStarmap:
                    return player.Diplomacy.HasPactWith(opponenet, PactTypes.CombinedForces);
                case InfluenceAction.ScienceInformation:
                    return player.Diplomacy.HasPactWith(opponenet, PactTypes.Trade);
                case InfluenceAction.AquireScience:
                    return player.Diplomacy.HasPactWith(opponenet, PactTypes.Trade);
                case InfluenceAction.AquireSystem:
                    return player.Diplomacy.HasPactWith(opponenet, PactTypes.Alliance);
                case InfluenceAction.Sabotage:
                    return !player.Diplomacy.HasPactWith(opponenet, PactTypes.Trade);
                case InfluenceAction.SpyOnFleet:
                    return !player.Diplomacy.HasPactWith(opponenet, PactTypes.CombinedForces);
                case InfluenceAction.SabotageFleet:
                    return !player.Diplomacy.HasPactWith(opponenet, PactTypes.CombinedForces);
                case InfluenceAction.AssinateLeader:
                    return player.Diplomacy.IsAtWar(opponenet);                    
                default:
                    throw new Exception("Unkown action");
            }
        }

        /// <summary>
        /// Overrides the base window's address prefix with "Diplomacy".
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get
            {
                return "Diplomacy";
            }
        }

        /// <summary>
        /// Fills the parallel lists from the controls read by ReadControls, so it has to run after
        /// ReadControls. It also stores each action button's InfluenceAction number in the button's
        /// Data.
        /// </summary>
        private void SetupArrays()
        {
            raceImages.Add(race0);
            raceImages.Add(race1);
            raceImages.Add(race2);
            raceImages.Add(race3);
            raceImages.Add(race4);
            raceImages.Add(race5);
            raceImages.Add(race6);
            raceImages.Add(race7);
            raceImages.Add(race8);
            allInfluences.Add(lblInfTotal0);
            allInfluences.Add(lblInfTotal1);
            allInfluences.Add(lblInfTotal2);
            allInfluences.Add(lblInfTotal3);
            allInfluences.Add(lblInfTotal4);
            allInfluences.Add(lblInfTotal5);
            allInfluences.Add(lblInfTotal6);
            allInfluences.Add(lblInfTotal7);
            allInfluences.Add(lblInfTotal8);

            allInflTurn.Add(lblInfTurn0);
            allInflTurn.Add(lblInfTurn1);
            allInflTurn.Add(lblInfTurn2);
            allInflTurn.Add(lblInfTurn3);
            allInflTurn.Add(lblInfTurn4);
            allInflTurn.Add(lblInfTurn5);
            allInflTurn.Add(lblInfTurn6);
            allInflTurn.Add(lblInfTurn7);
            allInflTurn.Add(lblInfTurn8);
            #region pact arrays
            pactDurations[0] = nonAgressionDuration;
            pactDurations[1] = tradeDuration;
            pactDurations[2] = combinedForcesDuration;
            pactDurations[3] = allianceDuration;
            pactTexts[0] = nonAggessionPact;
            pactTexts[1] = tradePact;
            pactTexts[2] = combinedForcesPact;
            pactTexts[3] = alliancePact;
            #endregion
            #region relation arrays
            // The order must follow the Relation enum. UpdateRaceInfo writes the value of
            // (Relation)i into relations[i].
            relations[0] = dPGovernmentSlider;
            relations[1] = dPRacialSlider;
            relations[2] = dPFriendsSlider;
            relations[3] = dPAlignmentSlider;
            relations[4] = dPHistorySlider;
            relations[5] = dPMilitarySlider;
            relations[6] = dPExpansionSlider;
            relations[7] = dPEconomySlider;
            relations[8] = dPTechnologySlider;
            #endregion

            #region dip arrays
            negotiateDip.Add(dipActionNeg1);
            negotiateDip.Add(dipActionNeg2);
            negotiateDip.Add(dipActionNeg3);
            negotiateDip.Add(dipActionNeg4);
            negotiateDip.Add(dipActionNeg5);
            negotiateDip.Add(dipActionNeg6);
            // Dip buttons are numbered 0 to 5 in list order. UpdateRaceInfo relies on the list
            // index equalling this number.
            for (int nd = 0; nd < 6; nd++)
            {
                negotiateDip[nd].Data = nd;
            }
            #endregion
            #region spy arrays
            negotiateSpy.Add(spyActionNeg1);
            negotiateSpy.Add(spyActionNeg2);
            negotiateSpy.Add(spyActionNeg3);
            negotiateSpy.Add(spyActionNeg4);
            // Spy buttons are numbered after the diplomatic ones: index 0 gets 6, up to index 3
            // with 9.
            for (int ns = 0; ns < 4; ns++)
            {
                negotiateSpy[ns].Data = ns + 6;
            }
            #endregion
        }

        /// <summary>
        /// Connects button, popup and leader events. It needs both the filled button lists and the
        /// popup, so it runs after SetupArrays and after the popup is created.
        /// </summary>
        private void SetupEvents()
        {
            close.Released += new Gadget.Event(close_Released);
            btnContact.Released += new Gadget.Event(contact_Released);
            // Every action button, diplomatic or spy, goes to the same handler. The handler tells
            // them apart by the number in Data.
            foreach (Button button in negotiateDip)
            {
                button.Released += new Gadget.Event(negotiate_Released);
            }
            foreach (Button button in negotiateSpy)
            {
                button.Released += new Gadget.Event(negotiate_Released);
            }
            diploPopup.SubscribeCancel(new Gadget.Event(popup_cancel));
            diploPopup.SubscribeBuy(new Gadget.Event(popup_buy));            
            // Both dropdowns share one handler that assigns the chosen leader to the current
            // opponent. Both list boxes share one that removes the assignment.
            ddAssignDiplomat.Changed += new Gadget.Event(ddAssignLeader_Changed);
            ddAssignSpy.Changed += new Gadget.Event(ddAssignLeader_Changed);
            lbDiplomats.Changed += new Gadget.Event(lbLeaders_Changed);
            lbSpies.Changed += new Gadget.Event(lbLeaders_Changed);
            HookRaceImages();
        }

        void HookRaceImages()
        {
            foreach (Button button in raceImages)
            {
                button.Released += new Gadget.Event(race_Released);
            }
        }

        private void race_Released(Gadget source, float x, float y)
        {
            // The clicked button's slot index selects the player in allPlayers. Unknown or empty
            // slots are disabled by UpdateWindow.
            UpdateRaceInfo(allPlayers[raceImages.IndexOf(source as Button)]);            
        }

        private void close_Released(Gadget source, float x, float y)
        {
            Visible = false;
        }

        /// <summary>
        /// Choosing a leader in the assigned list clears that leader's target and rebuilds the
        /// lists. The leader then appears in the dropdown again.
        /// </summary>
        private void lbLeaders_Changed(Gadget source, float x, float y)
        {
            // Ignores changes raised while UpdateLeaders is refilling, since calling UpdateLeaders
            // again from here would rebuild the lists in the middle of filling them.
            if (fillingLeaderData)
            {
                return;
            }
            ListBox lb = source as ListBox;
            if (lb.SelectedIndex > -1)
            {
                Leader leader = lb.SelectedItem.Data as Leader;
                leader.Target = null;
                UpdateLeaders(currentOpponent);
            }
        }

        /// <summary>
        /// Choosing a leader in a dropdown points it at the current opponent and rebuilds the
        /// lists, which moves the leader into the assigned list.
        /// </summary>
        private void ddAssignLeader_Changed(Gadget source, float x, float y)
        {
            if (fillingLeaderData)
            {
                return;
            }
            DropDown dd = source as DropDown;
            if (dd.SelectedIndex > -1)
            {
                Leader leader = dd.SelectedItem.Data as Leader;
                leader.Target = currentOpponent;
                UpdateLeaders(currentOpponent);
            }
        }

        /// <summary>
        /// Reads each control from the window's loaded layout by name and casts it to its expected
        /// type. Each name must match a gadget in the layout.
        /// </summary>
        private void ReadControls()
        {
            this.diplomacyPanel = ((GameUI.Image)(this.controls["DiplomacyPanel"]));
            this.frameRaceInfo = ((GameUI.Frame)(this.controls["FrameRaceInfo"]));
            this.currentImage = ((GameUI.Image)(this.controls["CurrentImage"]));
            this.shield = ((GameUI.Image)(this.controls["Shield"]));
            this.btnContact = ((GameUI.Button)(this.controls["btnContact"]));
            this.raceName = ((GameUI.Label)(this.controls["RaceName"]));
            this.lblYourInfluence = ((GameUI.Label)(this.controls["lblYourInfluence"]));
            this.lbInflTotal = ((GameUI.Label)(this.controls["lbInflTotal"]));
            this.frame = ((GameUI.Frame)(this.controls["Frame"]));
            this.activePacts = ((GameUI.Label)(this.controls["ActivePacts"]));
            this.nonAggessionPact = ((GameUI.Label)(this.controls["NonAggessionPact"]));
            this.combinedForcesPact = ((GameUI.Label)(this.controls["CombinedForcesPact"]));
            this.tradePact = ((GameUI.Label)(this.controls["TradePact"]));
            this.alliancePact = ((GameUI.Label)(this.controls["AlliancePact"]));
            this.pactsTurnsLeft = ((GameUI.Label)(this.controls["PactsTurnsLeft"]));
            this.allianceDuration = ((GameUI.Label)(this.controls["AllianceDuration"]));
            this.tradeDuration = ((GameUI.Label)(this.controls["TradeDuration"]));
            this.combinedForcesDuration = ((GameUI.Label)(this.controls["CombinedForcesDuration"]));
            this.nonAgressionDuration = ((GameUI.Label)(this.controls["nonAgressionDuration"]));
            this.frameDiplomaticActions = ((GameUI.Frame)(this.controls["FrameDiplomaticActions"]));
            this.frameDiplomaticActionsHeading = ((GameUI.Label)(this.controls["FrameDiplomaticActionsHeading"]));
            this.dipActionNeg1 = ((GameUI.Button)(this.controls["DipActionNeg1"]));
            this.dipActionNeg2 = ((GameUI.Button)(this.controls["DipActionNeg2"]));
            this.dipActionNeg3 = ((GameUI.Button)(this.controls["DipActionNeg3"]));
            this.dipActionNeg4 = ((GameUI.Button)(this.controls["DipActionNeg4"]));
            this.dipActionNeg5 = ((GameUI.Button)(this.controls["DipActionNeg5"]));
            this.dipActionNeg6 = ((GameUI.Button)(this.controls["DipActionNeg6"]));
            this.windowHeading = ((GameUI.Label)(this.controls["WindowHeading"]));
            this.frameAttitude = ((GameUI.Frame)(this.controls["FrameAttitude"]));
            this.frameAttitudeHeading = ((GameUI.Label)(this.controls["FrameAttitudeHeading"]));
            this.dPGovernment = ((GameUI.Label)(this.controls["DPGovernment"]));
            this.dPGovernmentSlider = ((GameUI.HSlider)(this.controls["DPGovernmentSlider"]));
            this.dPGovernmentLine = ((GameUI.Label)(this.controls["DPGovernmentLine"]));
            this.dPRacialLine = ((GameUI.Label)(this.controls["DPRacialLine"]));
            this.dPRacialSlider = ((GameUI.HSlider)(this.controls["DPRacialSlider"]));
            this.dPRacial = ((GameUI.Label)(this.controls["DPRacial"]));
            this.dPFriends = ((GameUI.Label)(this.controls["DPFriends"]));
            this.dPFriendsSlider = ((GameUI.HSlider)(this.controls["DPFriendsSlider"]));
            this.dPFriendsLine = ((GameUI.Label)(this.controls["DPFriendsLine"]));
            this.dPHistory = ((GameUI.Label)(this.controls["DPHistory"]));
            this.dPHistorySlider = ((GameUI.HSlider)(this.controls["DPHistorySlider"]));
            this.dPHistoryLine = ((GameUI.Label)(this.controls["DPHistoryLine"]));
            this.dPAlignment = ((GameUI.Label)(this.controls["DPAlignment"]));
            this.dPAlignmentSlider = ((GameUI.HSlider)(this.controls["DPAlignmentSlider"]));
            this.dPAlignmentLine = ((GameUI.Label)(this.controls["DPAlignmentLine"]));
            this.dPMilitary = ((GameUI.Label)(this.controls["DPMilitary"]));
            this.dPMilitarySlider = ((GameUI.HSlider)(this.controls["DPMilitarySlider"]));
            this.dPMilitaryLine = ((GameUI.Label)(this.controls["DPMilitaryLine"]));
            this.dPExpansion = ((GameUI.Label)(this.controls["DPExpansion"]));
            this.dPExpansionSlider = ((GameUI.HSlider)(this.controls["DPExpansionSlider"]));
            this.dPExpansionLine = ((GameUI.Label)(this.controls["DPExpansionLine"]));
            this.dPEconomy = ((GameUI.Label)(this.controls["DPEconomy"]));
            this.dPEconomySlider = ((GameUI.HSlider)(this.controls["DPEconomySlider"]));
            this.dPEconomyLine = ((GameUI.Label)(this.controls["DPEconomyLine"]));
            this.dPTechnology = ((GameUI.Label)(this.controls["DPTechnology"]));
            this.dPTechnologySlider = ((GameUI.HSlider)(this.controls["DPTechnologySlider"]));
            this.dPTechnologyLine = ((GameUI.Label)(this.controls["DPTechnologyLine"]));
            this.dPAttitudeSlider = ((GameUI.HSlider)(this.controls["DPAttitudeSlider"]));
            this.attitudeHeading = ((GameUI.Label)(this.controls["AttitudeHeading"]));
            this.currentAttitude = ((GameUI.Label)(this.controls["CurrentAttitude"]));
            this.imgBarAttitude = ((GameUI.Image)(this.controls["imgBarAttitude"]));
            this.frameSpyActions = ((GameUI.Frame)(this.controls["FrameSpyActions"]));
            this.frameSpyActionsHeading = ((GameUI.Label)(this.controls["FrameSpyActionsHeading"]));
            this.spyActionNeg1 = ((GameUI.Button)(this.controls["SpyActionNeg1"]));
            this.spyActionNeg2 = ((GameUI.Button)(this.controls["SpyActionNeg2"]));
            this.spyActionNeg3 = ((GameUI.Button)(this.controls["SpyActionNeg3"]));
            this.spyActionNeg4 = ((GameUI.Button)(this.controls["SpyActionNeg4"]));
            this.close = ((GameUI.Button)(this.controls["Close"]));
            this.framePlayers = ((GameUI.Frame)(this.controls["framePlayers"]));
            this.race0 = ((GameUI.Button)(this.controls["Race0"]));
            this.race1 = ((GameUI.Button)(this.controls["Race1"]));
            this.race2 = ((GameUI.Button)(this.controls["Race2"]));
            this.race3 = ((GameUI.Button)(this.controls["Race3"]));
            this.race4 = ((GameUI.Button)(this.controls["Race4"]));
            this.race5 = ((GameUI.Button)(this.controls["Race5"]));
            this.race6 = ((GameUI.Button)(this.controls["Race6"]));
            this.race7 = ((GameUI.Button)(this.controls["Race7"]));
            this.race8 = ((GameUI.Button)(this.controls["Race8"]));
            this.imgInfl0 = ((GameUI.Image)(this.controls["imgInfl0"]));
            this.lblInfTotal0 = ((GameUI.Label)(this.controls["lblInfTotal0"]));
            this.lblInfTurn0 = ((GameUI.Label)(this.controls["lblInfTurn0"]));
            this.imgInfl1 = ((GameUI.Image)(this.controls["imgInfl1"]));
            this.lblInfTotal1 = ((GameUI.Label)(this.controls["lblInfTotal1"]));
            this.lblInfTurn1 = ((GameUI.Label)(this.controls["lblInfTurn1"]));
            this.imgInfl2 = ((GameUI.Image)(this.controls["imgInfl2"]));
            this.lblInfTotal2 = ((GameUI.Label)(this.controls["lblInfTotal2"]));
            this.lblInfTurn2 = ((GameUI.Label)(this.controls["lblInfTurn2"]));
            this.imgInfl3 = ((GameUI.Image)(this.controls["imgInfl3"]));
            this.lblInfTotal3 = ((GameUI.Label)(this.controls["lblInfTotal3"]));
            this.lblInfTurn3 = ((GameUI.Label)(this.controls["lblInfTurn3"]));
            this.imgInfl4 = ((GameUI.Image)(this.controls["imgInfl4"]));
            this.lblInfTotal4 = ((GameUI.Label)(this.controls["lblInfTotal4"]));
            this.lblInfTurn4 = ((GameUI.Label)(this.controls["lblInfTurn4"]));
            this.lblInfTurn5 = ((GameUI.Label)(this.controls["lblInfTurn5"]));
            this.lblInfTotal5 = ((GameUI.Label)(this.controls["lblInfTotal5"]));
            this.imgInfl5 = ((GameUI.Image)(this.controls["imgInfl5"]));
            this.lblInfTurn6 = ((GameUI.Label)(this.controls["lblInfTurn6"]));
            this.lblInfTotal6 = ((GameUI.Label)(this.controls["lblInfTotal6"]));
            this.imgInfl6 = ((GameUI.Image)(this.controls["imgInfl6"]));
            this.lblInfTurn7 = ((GameUI.Label)(this.controls["lblInfTurn7"]));
            this.lblInfTotal7 = ((GameUI.Label)(this.controls["lblInfTotal7"]));
            this.imgInfl7 = ((GameUI.Image)(this.controls["imgInfl7"]));
            this.lblInfTurn8 = ((GameUI.Label)(this.controls["lblInfTurn8"]));
            this.lblInfTotal8 = ((GameUI.Label)(this.controls["lblInfTotal8"]));
            this.imgInfl8 = ((GameUI.Image)(this.controls["imgInfl8"]));
            this.playerSelectionFrame = ((GameUI.Frame)(this.controls["playerSelectionFrame"]));
            this.frameLeaders = ((GameUI.Frame)(this.controls["frameLeaders"]));
            this.lblAssignDiplomat = ((GameUI.Label)(this.controls["lblAssignDiplomat"]));
            this.ddAssignDiplomat = ((GameUI.DropDown)(this.controls["ddAssignDiplomat"]));
            this.lbDiplomats = ((GameUI.ListBox)(this.controls["lbDiplomats"]));
            this.lblDiplomatsAssigned = ((GameUI.Label)(this.controls["lblDiplomatsAssigned"]));
            this.lblInfFromDiplo = ((GameUI.Label)(this.controls["lblInfFromDiplo"]));
            this.lblInfDipvalue = ((GameUI.Label)(this.controls["lblInfDipvalue"]));
            this.lblAssignSpy = ((GameUI.Label)(this.controls["lblAssignSpy"]));
            this.ddAssignSpy = ((GameUI.DropDown)(this.controls["ddAssignSpy"]));
            this.lbSpies = ((GameUI.ListBox)(this.controls["lbSpies"]));
            this.lblSpiesAssigned = ((GameUI.Label)(this.controls["lblSpiesAssigned"]));
            this.lblInfFromSpies = ((GameUI.Label)(this.controls["lblInfFromSpies"]));
            this.lblInfSpiesvalue = ((GameUI.Label)(this.controls["lblInfSpiesvalue"]));
            this.imgBarLeaders = ((GameUI.Image)(this.controls["imgBarLeaders"]));
            this.btnHelp = ((GameUI.Button)(this.controls["btnHelp"]));
        }
    }
}
