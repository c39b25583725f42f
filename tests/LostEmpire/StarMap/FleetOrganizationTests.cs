/*
 * Opens the fleet organization window on a fresh game with a fleet of three ships, drives it with
 * simulated left clicks through the real gui, and then checks which ships took the clicked role. A
 * hull class button followed by a role image gives the role to every ship of that class. A
 * selected list entry narrows the change to that one ship.
 */
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms.FleetOrganization;
using Microsoft.DirectX;
using Xunit;

namespace Tests.LostEmpire.StarMap
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, which these need because Game.New
    /// and the gui set-up work on shared static state.
    /// </summary>
    [Collection("Game")]
    public class FleetOrganizationTests
    {
        // WindowManager.LoadWindows makes the window for the current player; the fleet overview
        // opens it on a fleet of two destroyers and a scout in deep space.
        static FleetOrganizationWindow Open(out Gui gui, out Fleet fleet)
        {
            Game.New();
            // Languages fills GameData.FormSheets, which the constructor below takes, so it has to
            // run before the window is built.
            Windows.Languages();
            gui = Windows.NewGui();
            FleetOrganizationWindow window = new FleetOrganizationWindow(Game.Human, gui, Windows.Layout("FleetOrganization.xml"),
                GameData.FormSheets, null, null);

            HullDesign destroyer = Game.Design();
            destroyer.Name = "D";
            HullDesign scout = new HullDesign(HullClasses.Scout, 0) { Name = "S" };
            Game.Human.HullDesigns.AddHullDesign(scout);
            fleet = Fleet.CreateFleet(0);
            fleet.Position = new Vector3(500, 0, 500);
            fleet.AddShip(new Ship(destroyer, 0));
            fleet.AddShip(new Ship(scout, 0));
            // Two destroyers and one scout, so a change to the whole class must reach two ships
            // and leave the third alone.
            fleet.AddShip(new Ship(destroyer, 0));

            // WindowManager passes the fleet: shown first, then the data.
            window.Visible = true;
            window.newData(fleet);
            return window;
        }

        [Fact]
        public void ARoleButtonGivesItsRoleToTheShipsOfTheChosenClass()
        {
            FleetOrganizationWindow window = Open(out Gui gui, out Fleet fleet);

            // Gadget names are built from the enum's number, so "btnShipClass" plus the
            // destroyer's value picks that class, and "Image" plus a role's value picks that role.
            Windows.Click(gui, Windows.Find(window.MainGadget, "btnShipClass" + (int)HullClasses.Destroyer));
            Windows.Click(gui, Windows.Find(window.MainGadget, "Image" + (int)Role.Guardian));

            Assert.All(fleet.Where(s => s.HullDesign.HullClass == HullClasses.Destroyer), s => Assert.Equal(Role.Guardian, s.Role));
            // Wolf is the role the untouched ships are still expected to have.
            Assert.Equal(Role.Wolf, fleet.Single(s => s.HullDesign.HullClass == HullClasses.Scout).Role);
        }

        [Fact]
        public void WithAShipSelectedARoleButtonGivesItsRoleToThatShipOnly()
        {
            FleetOrganizationWindow window = Open(out Gui gui, out Fleet fleet);
            ListBox ships = (ListBox)Windows.Find(window.MainGadget, "lstShips");
            // The list holds one entry per ship.
            Assert.Equal(3, ships.Items.Count);

            Windows.Click(gui, ships.Items[1]);
            Windows.Click(gui, Windows.Find(window.MainGadget, "Image" + (int)Role.Sniper));

            Ship chosen = (Ship)ships.Items[1].Data;
            Assert.Equal(Role.Sniper, chosen.Role);
            Assert.All(fleet.Where(s => s != chosen), s => Assert.Equal(Role.Wolf, s.Role));
        }
    }
}
