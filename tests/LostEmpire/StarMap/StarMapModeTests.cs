/*
 * Drives the star map's mode manager through a fleet-finding mode that a window starts, calling
 * the manager's mouse, key and click hooks directly with no rendered map. While the mode runs, the
 * window is hidden, the right mouse button and Return are withheld from the map, and clicks are
 * consumed. A fleet of the window's own player ends the mode and reaches the window as its new
 * data. Escape ends the mode with no data.
 */
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms.NewStarMap;
using Pollux.MDXEngine;
using Xunit;
using Key = Microsoft.DirectX.DirectInput.Key;

namespace Tests.LostEmpire.StarMap
{
    // A window that asks for a fleet on the map, as the build window's btnFindDestinationFleet does.
    class PickingWindow : global::LostEmpire.NewForms.Window
    {
        /// <summary>
        /// The last object handed to the window through newDataReceived; it stays null until a pick
        /// arrives.
        /// </summary>
        public object Picked;

        public PickingWindow(Player player, Gui gui) : base(player, gui, Windows.Layout("FleetOrganization.xml"))
        {
            newDataReceived += data => Picked = data;
        }

        /// <summary>
        /// Makes the inherited FindFleet callable from the tests.
        /// </summary>
        public void FindDestinationFleet() { FindFleet(); }

        public override string GadgetAdressPrefix { get { return "Picking"; } }
    }

    [Collection("Game")]
    public class StarMapModeTests
    {
        // NewStarmap.LoadGUI: the manager gets the gui and every window.
        static StarMapModeManager NewMap(out PickingWindow window)
        {
            Game.New();
            Windows.Languages();
            Gui gui = Windows.NewGui();
            StarMapModeManager manager = new StarMapModeManager();
            manager.setGui(gui);
            window = new PickingWindow(Game.Human, gui);
            manager.registerWindow(window);
            // The window starts out shown, so the tests can see the mode hide it and show it
            // again.
            window.Visible = true;
            return manager;
        }

        [Fact]
        public void AFindFleetModeGivesTheClickedOwnFleetToTheWindowThenLetsInputThrough()
        {
            StarMapModeManager map = NewMap(out PickingWindow window);
            Player rival = new Player(1, modInitiate.Sciences, RaceDescription.EmptyDescription);
            // Putting the rival in slot 1 gives the fleet created below with owner 1 an existing
            // owner.
            modInitiate.players[1] = rival;
            Fleet own = Fleet.CreateFleet(0), foreign = Fleet.CreateFleet(1);

            window.FindDestinationFleet();

            Assert.False(window.Visible);
            Assert.False(map.allowMouseButton(MouseButton.Right));
            Assert.True(map.allowMouseButton(MouseButton.Left));
            Assert.False(map.allowKey(Key.Return));
            // SelectManager.MouseDown hands every left click to the mode first.
            Assert.True(map.handleStarMapMode(foreign, null, Game.Human));
            // A click on a star is consumed as well, without ending the mode.
            Assert.True(map.handleStarMapMode(null, modInitiate.Stars[0], Game.Human));
            Assert.False(window.Visible);
            Assert.Null(window.Picked);

            Assert.True(map.handleStarMapMode(own, null, Game.Human));

            Assert.True(window.Visible);
            Assert.Same(own, window.Picked);
            // Once the mode has ended, the click is no longer consumed, so it passes on to the
            // map's normal handling.
            Assert.False(map.handleStarMapMode(own, null, Game.Human));
            Assert.True(map.allowMouseButton(MouseButton.Right));
            Assert.True(map.allowKey(Key.Return));
        }

        [Fact]
        public void EscapeEndsTheModeAndShowsTheWindowWithoutAPick()
        {
            StarMapModeManager map = NewMap(out PickingWindow window);
            Fleet own = Fleet.CreateFleet(0);

            window.FindDestinationFleet();
            // Escape is withheld from the map because the mode takes it and ends.
            Assert.False(map.allowKey(Key.Escape));

            Assert.True(window.Visible);
            Assert.Null(window.Picked);
            Assert.False(map.handleStarMapMode(own, null, Game.Human));
            Assert.True(map.allowKey(Key.Escape));
        }
    }
}
