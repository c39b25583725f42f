/*
 * Drives a running game through the starmap's windows with clicks, key presses and mouse moves.
 * Game state is read through game.Get and changed through game.Do, which lets a test set up a
 * situation directly, such as a scanned capital or a queued message. Window and Shown look windows
 * up in GameData.windowManager by WindowTypes. MeetRival and MissionOffer build on QuickGame to
 * reach a known start. Outcomes that take turns are awaited with EndTurn loops capped at a fixed
 * count, and sliding windows are awaited with game.Until on their Normal or Hidden state.
 */
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.NewForms;
using LostEmpire.NewForms.Dialog;
using LostEmpire.NewForms.InGameMenu;
using LostEmpire.NewForms.MainMenu;
using LostEmpire.NewForms.Contact;
using LostEmpire.NewForms.Missions;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Missions.Messages;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.NewForms.Diplomacy;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.News;
using LostEmpire.NewForms.Stories;
using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Science;
using LostEmpire.NewForms.Tutorials;
using LostEmpire.NewForms.CheatWindoww;
using LostEmpire.NewForms.NewStarMap;
using Microsoft.DirectX;
using Oblato.VideoPlayback;
using Xunit;
using Keys = System.Windows.Forms.Keys;

namespace Tests.LostEmpire.GamePlay
{
    // The starmap's own windows: the in-game menu, diplomacy and contact, missions, news and stories,
    // tutorials and help, cheats.
    public partial class GameTests
    {
        /// <summary>
        /// The window is found by its WindowTypes and cast to T; a T that does not match the
        /// window's class throws InvalidCastException.
        /// </summary>
        T Window<T>(WindowTypes type) where T : global::LostEmpire.NewForms.Window
        {
            return (T)game.Get(() => GameData.windowManager.getWindow(type));
        }

        /// <summary>
        /// This reads Visible through game.Get; it does not wait for any slide to finish.
        /// </summary>
        bool Shown(WindowTypes type)
        {
            return game.Get(() => GameData.windowManager.getWindow(type).Visible);
        }

        [Fact]
        public void InGameMenuOpensTheOptionsAndExitsToTheMainMenu()
        {
            AtCapital();
            InGameMenuWindow menu = Window<InGameMenuWindow>(WindowTypes.inGameMenu);
            // Escape brings up the in-game menu whose buttons are clicked next; the same key is
            // pressed again below once the options window is closed.
            game.Press(Keys.Escape);
            game.Click(RunningGame.Field<Button>(menu, "btnOptions"));
            Assert.True(Shown(WindowTypes.optionsWindow));
            // Opening the options window hides the menu that opened it.
            Assert.False(Shown(WindowTypes.inGameMenu));
            game.Click(RunningGame.Field<Button>(Window<OptionsMenu>(WindowTypes.optionsWindow), "btnClose"));
            Assert.False(Shown(WindowTypes.optionsWindow));

            game.Press(Keys.Escape);
            game.Click(RunningGame.Field<Button>(menu, "btnExitGame"));
            // The exit confirmation is the shared DialogWindow of the inGame instance type.
            DialogWindow dialog = game.Get(() => DialogWindow.getInstance(DialogWindow.instanceType.inGame));
            Assert.True(game.Get(() => dialog.Visible));
            game.Click(RunningGame.Field<Button>(dialog, "btnYes"));
            // The test is done when the game state manager's current state has become
            // MainMenuState.
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is MainMenuState);
        }

        /// <summary>Ends turns until the contact window brings an Immortal's mission offer, open.</summary>
        ContactWindow MissionOffer()
        {
            ContactWindow contact = Window<ContactWindow>(WindowTypes.diploContact);
            // The as cast gives null for a message that is not a MissionMessage, and ?. turns a
            // missing message into false, so only a mission in its Present stage counts as an
            // offer.
            System.Func<bool> offered = () => (RunningGame.Field<ContactMessage>(contact, "currentMessage") as MissionMessage)?.messageType == MissionMessageTypes.Present;
            // At most 30 turns are ended, stopping early once the offer shows; the assertion below
            // fails if none came in that time.
            for (int i = 0; i < 30 && !game.Get(offered); i++)
                EndTurn();
            Assert.True(game.Get(offered));
            // The offer may still be sliding in, so the wait lasts until the window's state reads
            // Normal.
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            return contact;
        }

        [Fact]
        public void ImmortalsMissionIsAcceptedInTheContactWindowAndShownInTheMissionsWindow()
        {
            QuickGame();
            // Half the minerals kept in stock, as the empire screen's slider sets it: a reply shows only to an empire with minerals.
            game.Do(() => global::LostEmpire.modInitiate.CurrentPlayer.MineralDistribution = 0.5f);
            ContactWindow contact = MissionOffer();
            MissionsWindow missions = Window<MissionsWindow>(WindowTypes.missions);
            Assert.False(game.Get(() => missions.Visible));
            // Items[0] is taken as the accepting reply; the next assertion checks that the click
            // selected it.
            game.Click(game.Get(() => contact.responses.Items[0]));
            Assert.Equal(0, game.Get(() => contact.responses.SelectedIndex));
            game.Click(RunningGame.Field<Button>(contact, "sendMessage"));
            // Sending the accepted mission opens the missions window.
            Assert.True(game.Get(() => missions.Visible));
            game.Until(() => missions.state == MissionsWindow.State.Normal, 10);
            Assert.NotEqual("", game.Get(() => RunningGame.Field<Label>(missions, "missionTextLabel").Text));
            game.Click(RunningGame.Field<Button>(missions, "mission"));
            // Clicking the mission button slides the missions window away until its state is
            // Hidden.
            game.Until(() => missions.state == MissionsWindow.State.Hidden, 10);
        }
    
        /// <summary>A quick game in which the human has met the first rival, after a turn.</summary>
        Player MeetRival(out Player human)
        {
            QuickGame();
            // A lambda cannot capture an out parameter, so the player is also kept in the local
            // me, which the lambdas below use.
            Player me = human = game.Get(() => modInitiate.CurrentPlayer);
            // The rival is the first active player other than the human, in ActivePlayers'
            // enumeration order.
            Player rival = game.Get(() => modInitiate.ActivePlayers.Values.First(p => p != me));
            // The human's scanners have found the rival's capital (a player meets a rival after some turns).
            game.Do(() => { me.MineralDistribution = 0.5f; rival.Capital.Scanned[me.Index] = true; });
            // The turn is what turns the scanned capital into a met player, as the assertion below
            // checks.
            EndTurn();
            Assert.True(game.Get(() => me.KnowsPlayer(rival)));
            return rival;
        }

        [Fact]
        public void DiplomacyPricesAnEmbassyInItsPopupAndDeclaresWarThroughTheContactWindow()
        {
            Player rival = MeetRival(out Player human);
            game.Click(RunningGame.Field<Button>(Window<Interface>(WindowTypes.interfacescreen), "btnDiplomacy"));
            DiplomacyWindow diplomacy = Window<DiplomacyWindow>(WindowTypes.Diplomacy);
            Assert.True(Shown(WindowTypes.Diplomacy));
            // The diplomacy window opens on the one rival the human knows.
            Assert.Same(rival, game.Get(() => RunningGame.Field<Player>(diplomacy, "currentOpponent")));

            // An embassy's popup: its costs, and no buying without the influence (no empire has diplomats yet).
            InfluencePopup popup = RunningGame.Field<InfluencePopup>(diplomacy, "diploPopup");
            // This first action button opens the embassy's popup, whose cost is compared against
            // the Embassy entry of InfluenceActions.
            game.Click(RunningGame.Field<Button>(diplomacy, "dipActionNeg1"));
            Assert.True(game.Get(() => popup.Visible && popup.Type == PopupType.Simple));
            // The cost is truncated to int before it is turned into text, to match the popup's
            // string.
            Assert.Equal(game.Get(() => ((int)InfluenceActions.Actions[(int)InfluenceAction.Embassy].InfluenceCost).ToString()), game.Get(() => popup.InfluenceCost));
            Assert.False(game.Get(() => popup.Buy.Enabled));
            game.Click(RunningGame.Field<Button>(popup, "buttonCancel"));
            Assert.False(game.Get(() => popup.Visible));

            game.Click(RunningGame.Field<Button>(diplomacy, "btnContact"));
            // Contacting the rival hides the diplomacy window and opens the contact window.
            Assert.False(Shown(WindowTypes.Diplomacy));
            ContactWindow contact = Window<ContactWindow>(WindowTypes.diploContact);
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            // The reply is found by the type in its DiplomaticResponse data; First throws if the
            // window offers no war declaration.
            Gadget war = game.Get(() => contact.responses.Items.First(i => ((DiplomaticResponse)i.Data).responseType.Type == MessageTypes.DeclareWar));
            game.Click(war);
            game.Click(RunningGame.Field<Button>(contact, "sendMessage"));
            // The declaration takes effect with the turn, and the assertion requires war on both
            // sides.
            EndTurn();
            Assert.True(game.Get(() => human.IsAtWar(rival) && rival.IsAtWar(human)));
        }
    
        [Fact]
        public void AmountTypedBeforeAReplyIsChosenCountsOnceALetterIsTypedAfterChoosingOne()
        {
            Player rival = MeetRival(out Player human);
            ContactWindow contact = Window<ContactWindow>(WindowTypes.diploContact);
            // The rival demands more minerals than the empire holds: the window preselects no reply.
            game.Do(() =>
            {
                // A stock of 500 against a demand of 900 is what leaves the window with no reply
                // preselected.
                human.MineralStock = 500;
                // Clearing the queue first makes the demand built here the only message the window
                // gets.
                human.Messages.Clear();
                human.Messages.Enqueue(DiploMessageHandler.CreateAIAskMessage(human, rival, new MessageType(MessageTypes.ThreathenWar), 900));
                contact.SetDiplomaticMessages(human.Messages);
            });
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            Assert.Null(game.Get(() => contact.responses.SelectedItem));
            // The box is focused and 7 is typed while no reply is selected yet.
            game.Click(contact.amountResources);
            game.Press(Keys.D7);
            game.Click(game.Get(() => contact.responses.Items.First(i => ((DiplomaticResponse)i.Data).responseType.Type == MessageTypes.ReplyNo)));
            // After ReplyNo is chosen, the box is focused again and a letter is typed. The text it
            // then shows is compared with playerResources, both read before the window is ignored.
            game.Click(contact.amountResources);
            game.Press(Keys.A);
            string shown = game.Get(() => contact.amountResources.Text);
            int offered = game.Get(() => contact.playerResources);
            // Ignored: the box lets go of the keyboard.
            game.Click(RunningGame.Field<Button>(contact, "ignore"));
            Assert.Equal(shown, offered.ToString());
        }

        [Fact]
        public void DirectContactOpensInFrontOfAQueuedMessageThatComesBackUnansweredAfterIt()
        {
            Player rival = MeetRival(out Player human);
            ContactWindow contact = Window<ContactWindow>(WindowTypes.diploContact);
            // The message queued here is kept so it can be compared by reference later.
            ContactMessage queued = game.Get(() =>
            {
                human.Messages.Clear();
                human.Messages.Enqueue(DiploMessageHandler.CreateAIAskMessage(human, rival, new MessageType(MessageTypes.ThreathenWar), 100));
                contact.SetDiplomaticMessages(human.Messages);
                return human.Messages.Peek();
            });
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            // Slid away behind its tab, the rival contacted from the diplomacy window.
            game.Click(contact.contact);
            game.Until(() => contact.state == ContactWindow.State.Hidden, 10);
            // F7 opens the diplomacy window, whose contact button starts a direct contact.
            game.Press(Keys.F7);
            game.Click(RunningGame.Field<Button>(Window<DiplomacyWindow>(WindowTypes.Diplomacy), "btnContact"));
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            // The direct contact is shown instead of the queued message.
            Assert.NotSame(queued, game.Get(() => RunningGame.Field<ContactMessage>(contact, "currentMessage")));
            // Ignored, the direct contact gives way to the queued message, still in its queue.
            game.Click(RunningGame.Field<Button>(contact, "ignore"));
            Assert.Same(queued, game.Get(() => RunningGame.Field<ContactMessage>(contact, "currentMessage")));
            // Single throws unless the queue holds exactly one message, so the queued demand must
            // still be there and nothing else.
            Assert.Same(queued, game.Get(() => human.Messages.Single()));
        }

        [Fact]
        public void PactProposedThroughTheContactWindowIsAnsweredByTheRivalAfterTheTurn()
        {
            Player rival = MeetRival(out Player human);
            // An empire at war with no one weighs a non-aggression pact as a peace it needs not: it refuses.
            Assert.False(game.Get(() => modInitiate.ActivePlayers.Values.Any(p => rival.IsAtWar(p))));
            game.Press(Keys.F7);
            game.Click(RunningGame.Field<Button>(Window<DiplomacyWindow>(WindowTypes.Diplomacy), "btnContact"));
            ContactWindow contact = Window<ContactWindow>(WindowTypes.diploContact);
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            // The reply must be both an AskPact and a non-aggression pact; First throws if no such
            // reply is offered.
            Gadget ask = game.Get(() => contact.responses.Items.First(i => ((DiplomaticResponse)i.Data).responseType.Type == MessageTypes.AskPact
                && ((DiplomaticResponse)i.Data).responseType.Pact == PactTypes.NonAggression));
            game.Click(ask);
            game.Click(RunningGame.Field<Button>(contact, "sendMessage"));
            // Sending leaves exactly one DiplomaticMessage in modInitiate.ContactMessages, which
            // is the proposal.
            DiplomaticMessage proposal = game.Get(() => modInitiate.ContactMessages.OfType<DiplomaticMessage>().Single());
            // The arrays compare in order, so the human must be the sender and the rival the
            // receiver.
            Assert.Equal(new[] { human, rival }, new[] { proposal.Sender, proposal.Reciever });
            Assert.Equal(MessageTypes.AskPact, proposal.Type);

            EndTurn();
            // The rival's answer opens in the contact window.
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            // The as cast gives null for a non-diplomatic message, and then answer.Parent below
            // throws.
            DiplomaticMessage answer = game.Get(() => RunningGame.Field<ContactMessage>(contact, "currentMessage") as DiplomaticMessage);
            Assert.Same(proposal, answer.Parent);
            Assert.Same(rival, answer.Sender);
            Assert.Equal(rival.Name, game.Get(() => contact.intelName.Text));
            Assert.Equal(MessageTypes.ReplyNo, answer.Type);
            // A refusal leaves the human with no non-aggression pact with the rival.
            Assert.False(game.Get(() => human.Diplomacy.HasPactWith(rival, PactTypes.NonAggression)));
        }

        [Fact]
        public void DiplomatsWinInfluenceWithARivalThatBuysAnEmbassy()
        {
            Player rival = MeetRival(out Player human);
            // The start leaders (a new one may have come in the turn).
            int start = game.Get(() => Leader.ConfigLeaders.StartLeaders);
            // The range allows the start leaders plus one that may have come during the turn.
            Assert.InRange(game.Get(() => human.Leaders.Count), start, start + 1);

            // The empire's first leaders made diplomats in the leaders window, then sent to the rival in the diplomacy window.
            var leaders = FromInterface<global::LostEmpire.NewForms.Leaders.LeadersWindow>(WindowTypes.leaders, "btnLeaders");
            foreach (Gadget row in game.Get(() => RunningGame.Field<ListBox>(leaders, "leaderListBox").Items.ToList()))
            {
                // The third child of each leader row is cast to the position drop-down, and its
                // Diplomat item is picked by its Data.
                DropDown post = (DropDown)row.Children[2];
                game.Click(post);
                game.Click(game.Get(() => post.Items.First(i => (LeaderPositions)i.Data == LeaderPositions.Diplomat)));
            }
            Close(leaders);
            DiplomacyWindow diplomacy = Window<DiplomacyWindow>(WindowTypes.Diplomacy);
            game.Click(RunningGame.Field<Button>(Window<Interface>(WindowTypes.interfacescreen), "btnDiplomacy"));
            Assert.Same(rival, game.Get(() => RunningGame.Field<Player>(diplomacy, "currentOpponent")));
            DropDown assign = RunningGame.Field<DropDown>(diplomacy, "ddAssignDiplomat");
            // The first diplomat offered is assigned again and again until the drop-down is
            // disabled, which the next assertion takes as every leader being sent to the rival.
            while (game.Get(() => assign.Enabled))
            {
                game.Click(assign);
                game.Click(game.Get(() => assign.Items[0]));
            }
            Assert.True(game.Get(() => human.Leaders.Values.All(l => l.Target == rival)));
            // The gain is truncated to int, and the label shows it with a leading plus sign: a
            // gain of 3 shows "+3".
            int gain = game.Get(() => (int)human.Administration.InfluenceGain(rival));
            Assert.Equal("+" + gain, game.Get(() => RunningGame.Field<Label>(diplomacy, "lblInfDipvalue").Text));
            game.Click(RunningGame.Field<Button>(diplomacy, "close"));

            // Each turn adds the diplomats' influence, until the embassy's cost is reached.
            int cost = game.Get(() => (int)InfluenceActions.Actions[(int)InfluenceAction.Embassy].InfluenceCost);
            int influence = game.Get(() => human.Diplomacy.Influence(rival));
            EndTurn();
            // One turn adds exactly one gain to the influence with the rival.
            Assert.Equal(influence + gain, game.Get(() => human.Diplomacy.Influence(rival)));
            // At most 30 more turns are ended, stopping once the influence reaches the embassy's
            // cost.
            for (int i = 0; i < 30 && game.Get(() => human.Diplomacy.Influence(rival)) < cost; i++)
                EndTurn();
            influence = game.Get(() => human.Diplomacy.Influence(rival));
            game.Click(RunningGame.Field<Button>(Window<Interface>(WindowTypes.interfacescreen), "btnDiplomacy"));
            InfluencePopup popup = RunningGame.Field<InfluencePopup>(diplomacy, "diploPopup");
            game.Click(RunningGame.Field<Button>(diplomacy, "dipActionNeg1"));
            game.Click(game.Get(() => popup.Buy));
            // Buying takes the cost off at once; the embassy itself only exists after the next
            // turn.
            Assert.Equal(influence - cost, game.Get(() => human.Diplomacy.Influence(rival)));
            game.Click(RunningGame.Field<Button>(diplomacy, "close"));
            EndTurn();
            Assert.True(game.Get(() => human.Diplomacy.HasEmbasyWith(rival)));
            game.Click(RunningGame.Field<Button>(Window<Interface>(WindowTypes.interfacescreen), "btnDiplomacy"));
            // Once the embassy stands, the action button's text ends in " Established".
            Assert.EndsWith(" Established", game.Get(() => RunningGame.Field<Button>(diplomacy, "dipActionNeg1").Text));
            game.Click(RunningGame.Field<Button>(diplomacy, "close"));
            LeaveGame();
        }

        [Fact]
        public void NewsOfAnInventionSlidesInOpensTheNewsWindowAndAFoundArtifactsItsStory()
        {
            QuickGame();
            // A research started, as the science window's research button starts it.
            game.Do(() =>
            {
                // The first science the human can research is made active, so a turn can complete
                // an invention.
                IScience science = modInitiate.CurrentPlayer.AllSciences.Values.First(sc => modInitiate.CurrentPlayer.IsScienceAvailable(sc));
                science.Active = true;
            });
            // Until a turn's newest news is an invention (a new leader's may come too).
            for (int i = 0; i < 30 && game.Get(() => modNews.CurrentNewsItems.LastOrDefault()?.NewsType != NewsType.NewInvention); i++)
                EndTurn();
            NewsItem invention = game.Get(() => modNews.CurrentNewsItems.Last());
            Assert.Equal(NewsType.NewInvention, invention.NewsType);

            NewsFrame frame = RunningGame.Field<NewsFrame>(Starmap, "newsFrame");
            Button entry = game.Get(() => RunningGame.Field<System.Collections.Generic.List<Button>>(frame, "newsButtons")[0]);
            // The wait lasts until the entry's X is 0 and the news panel's X is -10, the positions
            // this test checks once the slide-in is over.
            game.Until(() => entry.X == 0 && RunningGame.Field<Panel>(frame, "news").X == -10, 10);
            Assert.Same(invention, game.Get(() => entry.Data));
            // Clicking the invention's entry opens the science window.
            game.Click(entry);
            Assert.True(Shown(WindowTypes.science));

            // The news button opens the news window and hides the science window.
            game.Click(RunningGame.Field<Button>(frame, "btnNews"));
            NewsWindow news = Window<NewsWindow>(WindowTypes.news);
            Assert.True(Shown(WindowTypes.news));
            Assert.False(Shown(WindowTypes.science));
            Assert.Equal(invention.Body, game.Get(() => RunningGame.Field<Label>(news, "newsText").Text));
            game.Click(RunningGame.Field<Button>(news, "exitButton"));
            Assert.False(Shown(WindowTypes.news));

            // A scout of the capital put beside the major artifact nearest it (a minor one where the rivals' fleets found
            // both majors in the turns before), then sent onto its system by a right click.
            PlanetarySystem capital = AtCapital();
            // OrderBy on a bool puts false first, so major artifact sites come before minor ones
            // and distance only orders within each kind: a major at distance 50 is picked over a
            // minor at distance 10.
            PlanetarySystem site = game.Get(() => modInitiate.Stars.Where(s => s.storyID > -1 && (s.storyType == (int)global::LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts || s.storyType == (int)global::LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst))
                .OrderBy(s => s.storyType != (int)global::LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts).ThenBy(s => (s.Position - capital.Position).Length()).First());
            Fleet scout = FleetsAt(capital)[0];
            game.Do(() =>
            {
                // The offset along X is FleetOrbitRange plus 2, so the scout starts just outside
                // the site's orbit range.
                scout.Position = site.Position + new Vector3(modInitiate.FleetOrbitRange + 2, 0, 0);
                scout.TurnRenderOptimaization();
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_centerStarMap, new CenterStarMapData(site));
            });
            // Two frames are drawn so the centred map is on screen before the fleet is selected
            // and clicked.
            game.Frames(2);
            SelectFleet(scout);
            ClickMap(game.Get(() => site.Position), System.Windows.Forms.MouseButtons.Right);
            // The right click must leave the last waypoint within orbit range of the site.
            Assert.InRange(game.Get(() => (scout.WayPoints.Last.Value.Position - site.Position).Length()), 0, modInitiate.FleetOrbitRange);
            // At most five turns are ended; a storyID of -1 is what marks the site as found.
            for (int i = 0; i < 5 && game.Get(() => site.storyID) > -1; i++)
                EndTurn();
            Assert.Equal(-1, game.Get(() => site.storyID));

            game.Click(RunningGame.Field<Button>(frame, "btnNews"));
            ListBox list = RunningGame.Field<ListBox>(news, "newsList");
            // FindIndex returns -1 when neither archeological news type is listed, and
            // list.Items[-1] below then throws.
            int row = game.Get(() => RunningGame.Field<System.Collections.Generic.List<NewsItem>>(news, "itemsInList").FindIndex(n => n.NewsType == NewsType.ArchelogicalSite || n.NewsType == NewsType.BigArchelogicalSite));
            // The find's row picked by a click on it (its story points unlock a race story, whose news comes first),
            // the list scrolled as far down as the row lies.
            Gadget find = game.Get(() => list.Items[row]);
            // The scroll is the row's fraction of the list, with Math.Max keeping the divisor at
            // least 1 for a single-item list: row 3 of 7 items gives 3 / 6 = 0.5.
            game.Do(() => list.Scroll = row / System.Math.Max(1f, list.Items.Count - 1));
            game.Frames(2);
            game.Click(find);
            Assert.Same(find, game.Get(() => list.SelectedItem));
            Assert.Contains(game.Get(() => site.Name), game.Get(() => RunningGame.Field<Label>(news, "newsText").Text));
            game.Click(RunningGame.Field<Button>(news, "btnStory"));
            StoryWindow stories = Window<StoryWindow>(WindowTypes.storyWindow);
            Assert.True(Shown(WindowTypes.storyWindow));
            Assert.False(Shown(WindowTypes.news));
            ListBox found = RunningGame.Field<ListBox>(stories, "lstStories");
            // Single requires that the find unlocked exactly one story, whose title must match the
            // label.
            string title = game.Get(() => ((global::LostEmpire.GameLogic.Stories.Story)found.Items.Single().Data).title);
            Assert.Equal(title, game.Get(() => RunningGame.Field<Label>(stories, "lblStoryTitle").Text));
            // The story window's news button returns to the news window.
            game.Click(RunningGame.Field<Button>(stories, "btnNews"));
            Assert.True(Shown(WindowTypes.news));
            game.Click(RunningGame.Field<Button>(news, "exitButton"));
            Assert.False(Shown(WindowTypes.news));
            LeaveGame();
        }
    
        [Fact]
        public void ContactMessageSlidesAwayBehindItsTabAndBackAndIsIgnored()
        {
            QuickGame();
            ContactWindow contact = MissionOffer();
            // The mission manager's private playerMissionManagers dictionary is read for the
            // human's entry, whose presentedMission is set while the offer is on screen.
            object missions = game.Get(() => RunningGame.Field<System.Collections.IDictionary>(modInitiate.MissionManager, "playerMissionManagers")[modInitiate.CurrentPlayer]);
            Assert.NotNull(game.Get(() => RunningGame.Field<object>(missions, "presentedMission")));

            game.Click(contact.contact);
            game.Until(() => contact.state == ContactWindow.State.Hidden, 10);
            game.Click(contact.contact);
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);
            // Its video plays again, and stops again when it slides away a second time.
            Assert.Equal(VideoState.Playing, game.Get(() => modBattleVars.dxResources.VideoPlayer.State));
            game.Click(contact.contact);
            game.Until(() => contact.state == ContactWindow.State.Hidden, 10);
            Assert.Equal(VideoState.Stopped, game.Get(() => modBattleVars.dxResources.VideoPlayer.State));
            game.Click(contact.contact);
            game.Until(() => contact.state == ContactWindow.State.Normal, 10);

            game.Click(RunningGame.Field<Button>(contact, "ignore"));
            // Ignoring the offer clears the presented mission; the window then slides away and its
            // tab is disabled.
            Assert.Null(game.Get(() => RunningGame.Field<object>(missions, "presentedMission")));
            game.Until(() => contact.state == ContactWindow.State.Hidden, 10);
            Assert.False(game.Get(() => contact.contact.Enabled));
        }
    
        [Fact]
        public void TutorialGameLeadsThroughItsStepsAndAWindowsHelpButtonOpensItsTutorial()
        {
            // The tutorial starts from the front menu, so the running game is left first.
            LeaveGame();
            game.Click(MenuWindow<FrontMenu>("frontMenu").Tutorial);
            Starmap.ToString();
            TutorialWindow tutorial = Window<TutorialWindow>(WindowTypes.tutorial);
            Label text = RunningGame.Field<Label>(tutorial, "lblMainText");
            Assert.True(Shown(WindowTypes.tutorial));
            string first = game.Get(() => text.Text);
            Assert.NotEqual("", first);
            game.Click(RunningGame.Field<Button>(tutorial, "btnNext"));
            Assert.NotEqual(first, game.Get(() => text.Text));
            // The second step points at the bars at the top: its panel moves below them and stays on the screen.
            Panel panel = RunningGame.Field<Panel>(tutorial, "panel");
            // The panel must lie between 0 and 1000 on the Y axis.
            Assert.True(game.Get(() => panel.Y >= 0 && panel.Y + panel.Height <= 1000));
            game.Click(RunningGame.Field<Button>(tutorial, "btnQuit"));
            Assert.False(Shown(WindowTypes.tutorial));

            game.Press(Keys.F7);
            Assert.True(Shown(WindowTypes.Diplomacy));
            game.Click(RunningGame.Field<Button>(Window<DiplomacyWindow>(WindowTypes.Diplomacy), "btnHelp"));
            Assert.True(Shown(WindowTypes.tutorial));
            // The help button opens the tutorial that the tutorial manager holds for the diplomacy
            // window.
            Assert.Same(game.Get(() => GameData.tutorialManager.GetWindowTutorial(global::LostEmpire.GameLogic.Tutorials.TutorialWindows.diplomacy)), game.Get(() => RunningGame.Field<object>(tutorial, "currentTorial")));
            Assert.NotEqual("", game.Get(() => text.Text));
            game.Click(RunningGame.Field<Button>(tutorial, "btnQuit"));
            game.Click(RunningGame.Field<Button>(Window<DiplomacyWindow>(WindowTypes.Diplomacy), "close"));
            // Quitting the tutorial and closing diplomacy must leave neither window shown.
            Assert.False(Shown(WindowTypes.tutorial) || Shown(WindowTypes.Diplomacy));
        }
    
        /// <summary>The mouse over a place of the galaxy, where the camera shows it (no button).</summary>
        void Hover(Vector3 place)
        {
            // Screen gives the point where the camera shows the place, and the mouse moves there
            // with no button pressed.
            System.Drawing.Point point = Screen(place);
            game.Mouse(System.Windows.Forms.MouseButtons.None, point.X, point.Y);
        }

        [Fact]
        public void CheatToSeeAllShipsLetsTheStarmapShowAnUnscannedFleet()
        {
            PlanetarySystem capital = AtCapital();
            // A fleet of the human's selected: clicks on it (the first may pick its system).
            Fleet first = FleetsAt(capital)[0];
            // Up to three clicks are made on the fleet, because a click there may first select its
            // system instead.
            for (int i = 0; i < 3 && !game.Get(() => SelectManager.MapSelectionType == SelectionType.Fleet && modInitiate.CurrentFleet != null); i++)
                ClickMap(game.Get(() => first.ShowPosition));
            Fleet own = game.Get(() => modInitiate.CurrentFleet);
            Assert.Same(capital.Owner, own.Owner);
            // This takes the first rival that has a non-empty fleet the human has not scanned, and
            // that fleet; First throws if no rival has one.
            Fleet hidden = game.Get(() => modInitiate.ActivePlayers.Values.First(p => p != capital.Owner && p.OwnedFleets.Values.Any(f => !f.IsEmpty && !f.Scanned[capital.Owner.Index])).OwnedFleets.Values.First(f => !f.IsEmpty && !f.Scanned[capital.Owner.Index]));
            game.Do(() => GameData.gameEventsManager.RaiseEvent(GameEvents.request_centerStarMap, new CenterStarMapData(hidden)));
            global::LostEmpire.NewForms.FleetPanelForm.FleetPanel panel = RunningGame.Field<global::LostEmpire.NewForms.FleetPanelForm.FleetPanel>(Starmap, "fleetPanel");
            // Before the cheat, hovering over the unscanned fleet leaves the panel on the human's
            // own selected fleet.
            Hover(hidden.ShowPosition);
            Assert.Same(own, game.Get(() => RunningGame.Field<Fleet>(panel, "fleet")));

            // Nothing in the game opens the cheat window: the window manager has it, and no key or button.
            game.Do(() => GameData.windowManager.setWindowVisible(WindowTypes.cheat));
            CheatWindow cheats = Window<CheatWindow>(WindowTypes.cheat);
            // The checkbox list is indexed by the Cheat enum's value.
            game.Click(game.Get(() => RunningGame.Field<System.Collections.Generic.List<CheckBox>>(cheats, "checkBoxes")[(int)Cheat.ViewAllShips]));
            Assert.True(game.Get(() => Cheats.Active(Cheat.ViewAllShips)));
            game.Click(RunningGame.Field<Button>(cheats, "close"));
            Assert.False(Shown(WindowTypes.cheat));

            Hover(hidden.ShowPosition);
            Fleet shown = game.Get(() => RunningGame.Field<Fleet>(panel, "fleet"));
            // The cheat is turned off before the assertion runs, so it is off even if the
            // assertion throws.
            game.Do(() => Cheats.cheats[Cheat.ViewAllShips] = false);
            // A fleet the human has not scanned (fleets may stand close together there).
            Assert.True(shown != null && shown.Owner != capital.Owner && !game.Get(() => shown.Scanned[capital.Owner.Index]));
            // Nothing selected again: a click on open space.
            game.Press(Keys.Home);
            // A click on open space near the capital clears the selection, as the next assertion
            // checks.
            ClickMap(OpenSpaceNear(capital));
            Assert.Null(game.Get(() => modInitiate.CurrentFleet));
        }
    }
}
