/*
 * Drives the empire's windows through a running game. Each test reaches a place on the starmap:
 * the capital from AtCapital, or a system picked by its distance from the capital. It then opens a
 * window by its interface button or by clicking the map, and clicks controls looked up by field
 * name through RunningGame.Field. Model values are read through game.Get before and after each
 * click, and set directly through game.Do, so each assertion checks the model change a click
 * caused. FromInterface opens a window from the interface bar, and ScrollAndClick centres the map
 * on a point and clicks there.
 */
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms;
using LostEmpire.NewForms.Build;
using LostEmpire.NewForms.Empire;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.Leaders;
using LostEmpire.NewForms.OwnerWindowInfo;
using LostEmpire.NewForms.SystemOverview;
using LostEmpire.NewForms.SystemPanelForm;
using Microsoft.DirectX;
using Xunit;
using Keys = System.Windows.Forms.Keys;
using Window = LostEmpire.NewForms.Window;

namespace Tests.LostEmpire.GamePlay
{
    // The empire's windows on the starmap: system panel and system type, owner, system overview,
    // empire, leaders, build queue; each opened as a player opens it (WindowTests has more of them).
    public partial class GameTests
    {
        /// <summary>A window opened by its button on the interface.</summary>
        T FromInterface<T>(WindowTypes type, string button) where T : Window
        {
            // The buttons live on the interface window. The named button is clicked, then the
            // window of the given type is fetched, and it must be visible; otherwise the failure
            // message names both the button and the window type.
            Interface hud = Window<Interface>(WindowTypes.interfacescreen);
            game.Click(RunningGame.Field<Button>(hud, button));
            T window = Window<T>(type);
            Assert.True(game.Get(() => window.Visible), button + " does not open " + type);
            return window;
        }

        /// <summary>The map scrolled to a place (as the minimap does) and a click there once the camera has glided over it.</summary>
        void ScrollAndClick(Vector3 place)
        {
            // Only X and Z go into CenterStarMapData, because the map is laid out on that plane
            // and the point's Y is dropped.
            game.Do(() => GameData.gameEventsManager.RaiseEvent(GameEvents.request_centerStarMap, new CenterStarMapData(place.X, place.Z)));
            // Forty frames pass before the click, so ClickMap aims at the point once the camera
            // has moved over it rather than at the old view.
            game.Frames(40);
            ClickMap(place);
        }

        [Fact]
        public void SystemPanelShowsTheCapitalAndSetsItsPriorityAndRaisesAndLowersItsArmy()
        {
            // The capital returned here is the system the panel must already show, by reference
            // and by name.
            PlanetarySystem capital = AtCapital();
            SystemPanel panel = RunningGame.Field<SystemPanel>(Starmap, "systemPanel");
            Assert.True(game.Get(() => panel.Visible && panel.CurrentSystem == capital));
            Assert.Equal(capital.Name, game.Get(() => RunningGame.Field<TextBox>(panel, "systemName").Text));
            // Only a change is required of btnPriority, not which priority comes next.
            SystemPriorities priority = game.Get(() => capital.Priority);
            game.Click(RunningGame.Field<Button>(panel, "btnPriority"));
            Assert.NotEqual(priority, game.Get(() => capital.Priority));
            // targetArmySize is the wanted garrison. A left click on btnBatalions raises it by one
            // and a right click lowers it by one, so the test ends where it began, e.g. 3 -> 4 ->
            // 3.
            int army = game.Get(() => capital.PlanetaryDefense.targetArmySize);
            game.Click(RunningGame.Field<Button>(panel, "btnBatalions"));
            Assert.Equal(army + 1, game.Get(() => capital.PlanetaryDefense.targetArmySize));
            // Only the label's suffix is checked: after raising 3 to 4 it must end in "/4".
            Assert.EndsWith("/" + (army + 1), game.Get(() => RunningGame.Field<Label>(panel, "armiesCount").Text));
            game.Click(RunningGame.Field<Button>(panel, "btnBatalions"), System.Windows.Forms.MouseButtons.Right);
            Assert.Equal(army, game.Get(() => capital.PlanetaryDefense.targetArmySize));
        }

        [Fact]
        public void SystemTypeOfANewColonyChangesFromItsSystemPanel()
        {
            AtCapital();
            // A colony beside the capital, as a colony ship founds one.
            PlanetarySystem colony = game.Get(() =>
            {
                Player me = modInitiate.CurrentPlayer;
                // The candidates are unowned systems this player can inhabit, nearest to the
                // capital first. First throws, failing the test, if no such system exists.
                PlanetarySystem s = modInitiate.Stars.Where(x => x.Owner == null && x.Inhabitable(me))
                    .OrderBy(x => (x.Position - me.Capital.Position).Length()).First();
                s.Colonize(me);
                // Scanned is indexed by player, so only the current player's entry is set, marking
                // the colony as seen by them.
                s.Scanned[me.Index] = true;
                return s;
            });
            ScrollAndClick(colony.Position);
            SystemPanel panel = RunningGame.Field<SystemPanel>(Starmap, "systemPanel");
            Assert.Same(colony, game.Get(() => panel.CurrentSystem));
            ChangeSystemType change = RunningGame.Field<ChangeSystemType>(Starmap, "changeSystemTypePanel");
            game.Click(RunningGame.Field<Button>(panel, "btnChangeSystemType"));
            Assert.True(game.Get(() => change.Visible));
            // The new type always differs from the current one: Trade if the colony is Mining,
            // otherwise Mining. That way the assertion after the click proves a change.
            SystemTypes type = game.Get(() => colony.SystemType) == SystemTypes.Mining ? SystemTypes.Trade : SystemTypes.Mining;
            // The change panel's buttons are named "button" plus the enum's integer value, so the
            // type's number selects its button.
            game.Click(RunningGame.Field<Button>(change, "button" + (int)type));
            Assert.Equal(type, game.Get(() => colony.SystemType));
            // Choosing a type must also close the change panel.
            Assert.False(game.Get(() => change.Visible));
        }

        [Fact]
        public void OwnerWindowShowsTheOwnerOfARivalsSystemAndContactsThem()
        {
            AtCapital();
            // A rival's system, as a scout has seen it.
            PlanetarySystem rival = game.Get(() =>
            {
                Player me = modInitiate.CurrentPlayer;
                // The rival is the system nearest the capital whose owner is an AI or a minor
                // race, which excludes unowned systems and the human player's own.
                PlanetarySystem s = modInitiate.Stars.Where(x => x.Owner != null && (x.Owner.Active == PlayerType.AI || x.Owner.Active == PlayerType.MinorRace))
                    .OrderBy(x => (x.Position - me.Capital.Position).Length()).First();
                s.Scanned[me.Index] = true;
                return s;
            });
            ScrollAndClick(rival.Position);
            OwnerWindow owner = RunningGame.Field<OwnerWindow>(Starmap, "ownerWindow");
            Assert.True(game.Get(() => owner.Visible));
            Assert.Equal(rival.Owner.Name, game.Get(() => RunningGame.Field<Label>(owner, "lblOwner").Text));
            // The attitude label must match what the owner's GetAttitudeText returns toward the
            // current player.
            Assert.Equal(game.Get(() => rival.Owner.GetAttitudeText(modInitiate.CurrentPlayer)), game.Get(() => RunningGame.Field<Label>(owner, "lblAttitude").Text));
            game.Click(RunningGame.Field<Button>(owner, "button"));
            // Clicking the owner window's button counts as contact if the contact window's
            // contactMessage field is no longer null.
            Assert.NotNull(game.Get(() => RunningGame.Field<object>(owner.contactWindow, "contactMessage")));
        }

        [Fact]
        public void SystemOverviewSetsAColonysPriorityAndGoesToIt()
        {
            AtCapital();
            var overview = FromInterface<SystemOverviewWindow>(WindowTypes.systemOverview, "btnSystem");
            ListBox list = RunningGame.Field<ListBox>(overview, "planetList");
            // The last row of the planet list is used, and its Data is cast to the PlanetarySystem
            // it stands for.
            Gadget row = game.Get(() => list.Items.Last());
            PlanetarySystem system = (PlanetarySystem)row.Data;
            SystemPriorities priority = game.Get(() => system.Priority);
            // The priority button is a child gadget of the row, found by its Name, not a field of
            // the window.
            game.Click(game.Get(() => row.Children.First(g => g.Name == "btnPriority")));
            Assert.NotEqual(priority, game.Get(() => system.Priority));
            // The row is selected first, because btnGotoSystem acts on the selected system and
            // closes the overview.
            game.Click(row);
            game.Click(RunningGame.Field<Button>(overview, "btnGotoSystem"));
            Assert.Same(system, game.Get(() => modInitiate.CurrentPlanetarySystem));
            Assert.False(game.Get(() => overview.Visible));
            Vector3 camera = game.Get(() => RunningGame.Field<global::LostEmpire.NewStarmapStuff.RTSCamera>(Starmap, "camera").Position);
            // Only the camera's ground position is compared with the system's, within 1.5 units,
            // so camera height does not matter.
            Assert.InRange(new Vector2(camera.X - system.Position.X, camera.Z - system.Position.Z).Length(), 0, 1.5f);
        }

        [Fact]
        public void EmpireScreenChangesTheCreditsForScience()
        {
            AtCapital();
            var empire = FromInterface<EmpireScreen>(WindowTypes.empirescreen, "btnEmpire");
            Player me = game.Get(() => modInitiate.CurrentPlayer);
            float credits = game.Get(() => me.CreditDistribution);
            HSlider slider = RunningGame.Field<HSlider>(empire, "sliderCreditsDist");
            // The track beside the knob steps the slider.
            game.Click(slider, System.Windows.Forms.MouseButtons.Left, credits < 1.5f ? 0.95f : 0.05f);
            // The distribution must change, and it must equal the slider's value afterwards.
            Assert.NotEqual(credits, game.Get(() => me.CreditDistribution));
            Assert.Equal(game.Get(() => slider.Value), game.Get(() => me.CreditDistribution));
            // The percentage label shows the distribution times 100, truncated by the int cast,
            // e.g. 0.456 gives "45%".
            Assert.Equal((int)(game.Get(() => me.CreditDistribution) * 100) + "%", game.Get(() => RunningGame.Field<Label>(empire, "lblScienceDistPerc").Text));
            Close(empire);
        }

        [Fact]
        public void LeadersWindowAppointsALeaderToAnotherPost()
        {
            AtCapital();
            // One of the leaders the empire starts with (the list shows its first rows).
            var leaders = FromInterface<LeadersWindow>(WindowTypes.leaders, "btnLeaders");
            ListBox list = RunningGame.Field<ListBox>(leaders, "leaderListBox");
            // The first row's Data is its Leader, and its third child (index 2) is the drop-down
            // for the leader's post.
            Gadget row = game.Get(() => list.Items.First());
            Leader leader = (Leader)row.Data;
            DropDown post = (DropDown)row.Children[2];
            LeaderPositions before = game.Get(() => leader.Position);
            game.Click(post);
            // The item chosen is any post other than the leader's current one, so the assertion
            // after the click proves the appointment. First throws if the drop-down offers no
            // other post.
            Gadget item = game.Get(() => post.Items.First(i => (LeaderPositions)i.Data != before));
            game.Click(item);
            Assert.Equal((LeaderPositions)item.Data, game.Get(() => leader.Position));
            Close(leaders);
        }

        [Fact]
        public void BuildWindowQueuesAColonyShipForAFleetFoundOnTheMap()
        {
            PlanetarySystem site = AtCapital();
            var build = FromInterface<BuildWindow>(WindowTypes.build, "btnBuild");
            // Opened while at the capital, the build window takes the capital as its selected
            // system.
            Assert.Same(site, game.Get(() => RunningGame.Field<PlanetarySystem>(build, "selectedSystem")));
            Fleet[] fleets = FleetsAt(site);
            // Looking for a destination fleet hides the build window while the map is clicked;
            // clicking a fleet's shown position brings the window back with that fleet chosen.
            game.Click(RunningGame.Field<Button>(build, "btnFindDestinationFleet"));
            Assert.False(game.Get(() => build.Visible));
            ScrollAndClick(game.Get(() => fleets[0].ShowPosition));
            Assert.True(game.Get(() => build.Visible));
            // The fleet picked there: one of the empire's own (fleets near the capital lie close together).
            Fleet fleet = game.Get(() => RunningGame.Field<DropDown>(build, "ddDestinationFleet").SelectedItem.Data as Fleet);
            Assert.Same(site.Owner, fleet.Owner);
            // A colony ship: the empire starts with the research for its colony ships' hulls.
            game.Click(RunningGame.Field<Button>(build, "btnShipClass6"));
            HullDesign design = game.Get(() => (HullDesign)RunningGame.Field<ListBox>(build, "lBoxDesigns").SelectedItem.Data);
            Assert.Equal(HullClasses.Colonyship, design.HullClass);
            // The queue is counted before ordering. btnOrder must append exactly one entry,
            // carrying the selected design and the fleet picked as its destination.
            int queued = game.Get(() => site.BuildQueue.Count());
            game.Click(RunningGame.Field<Button>(build, "btnOrder"));
            Assert.Equal(queued + 1, game.Get(() => site.BuildQueue.Count()));
            Assert.Same(design, game.Get(() => site.BuildQueue.Last().HullDesign));
            Assert.Same(fleet, game.Get(() => site.BuildQueue.Last().DestinationFleet));
            Close(build);
        }
    }
}
