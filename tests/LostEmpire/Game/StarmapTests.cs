using System.Linq;
using Keys = System.Windows.Forms.Keys;
using MouseButtons = System.Windows.Forms.MouseButtons;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms;
using LostEmpire.NewForms.FleetOverview;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.NewStarMap;
using LostEmpire.NewForms.TransferWindow;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using Microsoft.DirectX;
using Xunit;

namespace Tests.LostEmpire.GamePlay
{
    // On the starmap: the camera, the minimap, selections, waypoints, merging and splitting fleets, map options.
    public partial class GameTests
    {
        /// <summary>Where the camera shows a place of the galaxy in the window.</summary>
        System.Drawing.Point Screen(Vector3 place)
        {
            return game.Get(() =>
            {
                RTSCamera camera = RunningGame.Field<RTSCamera>(game.Framework.GameStateManager.GetCurrentState(), "camera");
                Vector3 screen = Vector3.Project(place, game.Framework.GraphicsManager.Device.Viewport, camera.Projection, camera.View, Matrix.Identity);
                return new System.Drawing.Point((int)screen.X, (int)screen.Y);
            });
        }

        /// <summary>A click on the starmap at a place in the galaxy, where the camera shows it.</summary>
        void ClickMap(Vector3 place, MouseButtons button = MouseButtons.Left)
        {
            System.Drawing.Point point = Screen(place);
            game.Mouse(button, point.X, point.Y);
        }

        /// <summary>The fleet a right click at a fleet's place picks (the one on top there).</summary>
        Fleet Under(Fleet fleet)
        {
            System.Drawing.Point point = Screen(game.Get(() => fleet.ShowPosition));
            return game.Get(() => RunningGame.Field<GalaxyPicking>(RunningGame.Field<SelectManager>(Starmap, "selectManager"), "galaxyPicking")
                .PickFleet(point.X, point.Y, null, false, 0));
        }

        /// <summary>The human's capital, with the camera over it (Home).</summary>
        PlanetarySystem AtCapital()
        {
            if (!(game.State is NewStarmap))
                QuickGame();
            game.Press(Keys.Home);
            return game.Get(() => modInitiate.CurrentPlayer.Capital);
        }

        [Fact]
        public void CameraMovesWithTheKeysAndTheMinimap()
        {
            PlanetarySystem capital = AtCapital();
            NewStarmap map = Starmap;
            RTSCamera camera = game.Get(() => RunningGame.Field<RTSCamera>(map, "camera"));
            Vector3 start = game.Get(() => camera.Position);
            game.Press(Keys.Right, 10);
            Assert.NotEqual(start, game.Get(() => camera.Position));
            float rotation = game.Get(() => camera.Rotation);
            game.Press(Keys.End, 10);
            Assert.NotEqual(rotation, game.Get(() => camera.Rotation));

            MiniMap miniMap = game.Get(() => RunningGame.Field<MiniMap>(map, "miniMap"));
            float zoom = game.Get(() => miniMap.MapZoom);
            game.Press(Keys.PageUp, 5);
            Assert.True(game.Get(() => miniMap.MapZoom) > zoom);
            Vector3 before = game.Get(() => camera.Position);
            Interface hud = (Interface)game.Get(() => GameData.windowManager.getWindow(WindowTypes.interfacescreen));
            game.Click(hud.MiniMap, MouseButtons.Left, 0.2f, 0.2f);
            Assert.NotEqual(before, game.Get(() => camera.Position));
        }

        /// <summary>The camera's frustum: a small place ahead in the middle of the view lies inside it, and its left
        /// and right planes meet on the camera's vertical line.</summary>
        [Fact]
        public void CameraFrustumHoldsWhatIsAheadAndItsSidesMeetAtTheCamera()
        {
            Matrix[] m = CameraAtCapital();
            Vector3 eye = new Vector3(m[1].M41, m[1].M42, m[1].M43), ahead = new Vector3(m[1].M31, m[1].M32, m[1].M33);
            Frustum frustum = new Frustum(m[0]);
            Assert.Equal(IntersecResult.Intersects, frustum.Intersects(new BoundingSphere(eye + 1000f * ahead, 1f)));
            Ray side = frustum.CalculateRay(Frustum.Sides.Left, Frustum.Sides.Right);
            Assert.InRange(Vector3.Cross(side.Position - eye, Vector3.Normalize(side.Direction)).Length(), 0, 1);
        }

        /// <summary>The camera's frustum: the line where its left and top planes meet runs along the top of the view,
        /// the one where its left and bottom planes meet along the bottom (the camera's up, seen ahead).</summary>
        [Fact]
        public void CameraFrustumsTopSideIsAboveTheViewAndItsBottomSideBelow()
        {
            Matrix[] m = CameraAtCapital();
            Vector3 up = new Vector3(m[1].M21, m[1].M22, m[1].M23), ahead = new Vector3(m[1].M31, m[1].M32, m[1].M33);
            Frustum frustum = new Frustum(m[0]);
            Vector3 top = frustum.CalculateRay(Frustum.Sides.Left, Frustum.Sides.Top).Direction;
            Vector3 bottom = frustum.CalculateRay(Frustum.Sides.Left, Frustum.Sides.Bottom).Direction;
            Assert.True(Vector3.Dot(top, up) * Vector3.Dot(top, ahead) > 0);
            Assert.True(Vector3.Dot(bottom, up) * Vector3.Dot(bottom, ahead) < 0);
        }

        /// <summary>Each corner ray of the camera's frustum (the minimap's view outline) points ahead into its own corner
        /// of the view: up for the top ones, right for the right ones.</summary>
        [Fact]
        public void CameraFrustumsCornerRaysPointIntoTheirCornersOfTheView()
        {
            Matrix[] m = CameraAtCapital();
            Vector3 right = new Vector3(m[1].M11, m[1].M12, m[1].M13), up = new Vector3(m[1].M21, m[1].M22, m[1].M23), ahead = new Vector3(m[1].M31, m[1].M32, m[1].M33);
            Frustum frustum = new Frustum(m[0]);
            foreach (Frustum.Corner corner in new[] { Frustum.Corner.TopLeft, Frustum.Corner.TopRight, Frustum.Corner.BottomRight, Frustum.Corner.BottomLeft })
            {
                Vector3 direction = frustum.CalcCornerRay(m[0], corner).Direction;
                Assert.True(Vector3.Dot(direction, ahead) > 0, corner + " ahead");
                Assert.Equal(corner == Frustum.Corner.TopLeft || corner == Frustum.Corner.TopRight, Vector3.Dot(direction, up) > 0);
                Assert.Equal(corner == Frustum.Corner.TopRight || corner == Frustum.Corner.BottomRight, Vector3.Dot(direction, right) > 0);
            }
        }

        [Fact]
        public void MinimapShowsAfterATurnTheNewColonyThatTheTurnScanned()
        {
            NewStarmap map = QuickGame();
            // A colony that the empire's scanners have not seen yet, as a colony ship founds one far out.
            PlanetarySystem colony = game.Get(() =>
            {
                Player me = modInitiate.CurrentPlayer;
                PlanetarySystem s = modInitiate.Stars.First(x => x.Owner == null && x.Inhabitable(me) && !x.Scanned[me.Index]);
                s.Colonize(me);
                return s;
            });
            EndTurn();
            Assert.True(game.Get(() => colony.Scanned[modInitiate.CurrentPlayerID]));
            MiniMap.MiniMapVertex corner = game.Get(() => RunningGame.Field<MiniMap.MiniMapVertex[]>(RunningGame.Field<MiniMap>(map, "miniMap"), "starVertices")[colony.Index * 4]);
            Assert.Equal(game.Get(() => modInitiate.PlayerColors[modInitiate.CurrentPlayer.Color]), corner.Color);
        }

        /// <summary>The star map's camera at the capital: its view-projection and its inverse view matrix.</summary>
        Matrix[] CameraAtCapital()
        {
            AtCapital();
            RTSCamera camera = game.Get(() => RunningGame.Field<RTSCamera>(Starmap, "camera"));
            return game.Get(() => new[] { camera.ViewProjection, camera.ViewInverse });
        }

        /// <summary>Left clicks on a fleet (the first may pick its system) until it is the selected fleet.</summary>
        void SelectFleet(Fleet fleet)
        {
            for (int i = 0; i < 3 && game.Get(() => modInitiate.CurrentFleet != fleet || SelectManager.MapSelectionType != SelectionType.Fleet); i++)
                ClickMap(game.Get(() => fleet.ShowPosition));
            Assert.Same(fleet, game.Get(() => modInitiate.CurrentFleet));
        }

        /// <summary>A place near a system where the mouse is over open space: no window, fleet or system there.</summary>
        Vector3 OpenSpaceNear(PlanetarySystem system)
        {
            NewStarmap map = Starmap;
            foreach (float distance in new[] { 100f, 150f, 60f })
                for (int i = 0; i < 8; i++)
                {
                    Vector3 place = game.Get(() => system.Position) + distance * new Vector3((float)System.Math.Cos(i * 0.785), 0, (float)System.Math.Sin(i * 0.785));
                    System.Drawing.Point point = Screen(place);
                    game.Mouse(MouseButtons.None, point.X, point.Y);
                    GalaxyPicking picking = game.Get(() => RunningGame.Field<GalaxyPicking>(RunningGame.Field<SelectManager>(map, "selectManager"), "galaxyPicking"));
                    if (game.Get(() => !RunningGame.Field<Gui>(map, "gui").IsHit && picking.PickItem(point.X, point.Y, false, false) == null
                        && picking.PickItem(point.X, point.Y, true, false) == null))
                        return place;
                }
            throw new System.Exception("no open space near " + system.Name);
        }

        Fleet[] FleetsAt(PlanetarySystem system)
        {
            return game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Values.Where(f => f.AtPlanetarySystem == system && !f.IsEmpty).ToArray());
        }

        [Fact]
        public void FleetAndSystemAreSelectedOnTheMapAndTheFleetGetsAWaypoint()
        {
            PlanetarySystem capital = AtCapital();
            ClickMap(game.Get(() => capital.Position));
            Assert.Same(capital, game.Get(() => modInitiate.CurrentPlanetarySystem));
            // The owner window names the owner of what is under the mouse: the player.
            Assert.Equal(game.Get(() => capital.Owner.Name), game.Get(() => RunningGame.Field<Label>(RunningGame.Field<object>(Starmap, "ownerWindow"), "lblOwner").Text));
            Fleet fleet = FleetsAt(capital)[0];
            SelectFleet(fleet);

            Vector3 place = OpenSpaceNear(capital);
            ClickMap(place, MouseButtons.Right);
            Vector3 waypoint = game.Get(() => fleet.WayPoints.Last.Value.Position);
            Assert.InRange((waypoint - place).Length(), 0, 5);
        }

        [Fact]
        public void FleetOrderedToInterceptARivalsFleetByARightClickFollowsItThroughTheTurn()
        {
            QuickGame();
            PlanetarySystem capital = AtCapital();
            Fleet fleet = FleetsAt(capital).First(f => game.Get(() => f.LargestShip.HullDesign.HullClass == HullClasses.Scout));
            // Its scouts armed (the first energy weapon researched and fitted, as the designer fits it), and one more built into it.
            game.Do(() =>
            {
                fleet.Owner.SciEnergyWeapons[Sci_EnergyWeapons.ParticleAutocannon].InitializeLevel(1);
                fleet.LargestShip.HullDesign.EnergyWeapons[Sci_EnergyWeapons.ParticleAutocannon].NumberOfItemsInstalled = 1;
                fleet.AddShip(new Ship(fleet.LargestShip.HullDesign, fleet.ownerID));
            });
            Assert.True(game.Get(() => fleet.HasShipToShipWeapons));
            // Ours has come more than a turn from the closest rival's fleets (apart on the screen), and sees them.
            Fleet near = game.Get(() => modInitiate.Fleets.Values.Where(f => f.Owner.Active == PlayerType.AI && !f.IsEmpty)
                .OrderBy(f => (f.Position - capital.Position).Length()).First());
            game.Do(() =>
            {
                fleet.Position = near.Position + new Vector3(fleet.Speed + 100, 0, 0);
                // What it sees there, as the turn's scan has it (a system beside it is picked by a first click).
                global::LostEmpire.modTurnCalc.DoFleetandStarScanning();
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_centerStarMap, new CenterStarMapData(fleet));
            });
            game.Until(() => (fleet.ShowPosition - fleet.Position).Length() < 1, 60);
            game.Frames(40);
            // The one a right click there picks (the one on top).
            Fleet target = Under(near);
            game.Do(() => target.Scanned[capital.Owner.Index] = true);
            SelectFleet(fleet);
            // The fleet panel's order list, then a right click on the rival's fleet.
            DropDown orders = RunningGame.Field<DropDown>(RunningGame.Field<object>(Starmap, "fleetPanel"), "fleetOrder");
            game.Click(orders);
            game.Click(game.Get(() => orders.Items.First(i => (FleetOrders)i.Data == FleetOrders.Intercept)));
            Assert.Equal(FleetOrders.Intercept, game.Get(() => fleet.Order));
            ClickMap(game.Get(() => target.ShowPosition), MouseButtons.Right);
            Assert.Same(target, game.Get(() => fleet.Target));
            Assert.Equal(game.Get(() => target.Position), game.Get(() => fleet.WayPoints.Last.Value.Position));

            // The rival's fleet sails off (its owner's order): at the end of the turn ours heads for where it will be.
            Vector3 away = game.Get(() => target.Position + new Vector3(0, 0, 60));
            Vector3 before = game.Get(() => fleet.Position);
            game.Do(() => target.SetWayPoint(away, false, true));
            EndTurn();
            Assert.Equal(away, game.Get(() => fleet.WayPoints.Last.Value.Position));
            Assert.Equal(game.Get(() => fleet.Speed), game.Get(() => (fleet.Position - before).Length()), 2);
            Assert.True(game.Get(() => (away - fleet.Position).Length() < (away - before).Length()));
            LeaveGame();
        }

        [Fact]
        public void FleetsMergeByARightClickAndSplitFromTheFleetOverview()
        {
            PlanetarySystem capital = AtCapital();
            int fleets = game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Count);
            // The right click goes to a fleet that is on top at its place, from another.
            Fleet[] atCapital = FleetsAt(capital);
            Fleet b = atCapital.First(f => Under(f) == f);
            Fleet[] two = { atCapital.First(f => f != b), b };
            int ships = game.Get(() => two[0].ShipCount + two[1].ShipCount);
            SelectFleet(two[0]);
            ClickMap(game.Get(() => two[1].ShowPosition), MouseButtons.Right);
            TransferShipsWindow transfer = (TransferShipsWindow)game.Get(() => GameData.windowManager.getWindow(WindowTypes.transferShips));
            Assert.True(game.Get(() => transfer.Visible), game.Get(() => "hit " + RunningGame.Field<Gui>(Starmap, "gui").IsHit + " hover " + RunningGame.Field<Gui>(Starmap, "gui").HoverGadget?.Name + " cur " + modInitiate.CurrentFleet?.Index + " two " + two[0].Index + "," + two[1].Index + " mouse " + game.Framework.InputManager.MouseX + "," + game.Framework.InputManager.MouseY));
            game.Click(RunningGame.Field<Button>(transfer, "Button"));
            Assert.Equal(fleets - 1, game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Count));
            Assert.Equal(ships, game.Get(() => two[0].ShipCount));

            game.Press(Keys.F4);
            FleetOverviewWindow overview = (FleetOverviewWindow)game.Get(() => GameData.windowManager.getWindow(WindowTypes.fleetOverview));
            game.Do(() =>
            {
                ListBox list = RunningGame.Field<ListBox>(overview, "lstFleetList");
                list.SelectedIndex = list.Items.FindIndex(item => item.Data == two[0]);
            });
            game.Click(RunningGame.Field<Button>(overview, "btnSplitFleet"));
            Assert.True(game.Get(() => transfer.Visible));
            // A click on a ship of fleet A moves it to the new fleet.
            game.Do(() => RunningGame.Field<ListBox>(transfer, "lbShipsA").SelectedIndex = 0);
            game.Click(RunningGame.Field<Button>(transfer, "btnClose"));
            Assert.Equal(fleets, game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Count));
            Assert.Equal(ships - 1, game.Get(() => two[0].ShipCount));
        }

        [Fact]
        public void MapOptionsAreToggledFromTheInterface()
        {
            AtCapital();
            NewStarmap map = Starmap;
            Interface hud = (Interface)game.Get(() => GameData.windowManager.getWindow(WindowTypes.interfacescreen));
            bool[] before = game.Get(() => Enumerable.Range(0, 4).Select(i => RunningGame.Field<ConfigArray<bool, MapOptionsIndexer, MapOptions>>(map, "mapOptions")[(MapOptions)i]).ToArray());
            for (int i = 1; i <= 4; i++)
                game.Click(RunningGame.Field<Button>(hud, "btnStarmapOption" + i));
            bool[] after = game.Get(() => Enumerable.Range(0, 4).Select(i => RunningGame.Field<ConfigArray<bool, MapOptionsIndexer, MapOptions>>(map, "mapOptions")[(MapOptions)i]).ToArray());
            Assert.Equal(before.Select(b => !b), after);
        }
    

        [Fact]
        public void FleetPanelTransfersTroopsBetweenTheFleetAndItsSystem()
        {
            PlanetarySystem capital = AtCapital();
            Fleet fleet = game.Get(() => FleetsAt(capital).OrderByDescending(f => f.getMaxArmy()).First());
            SelectFleet(fleet);
            // With the mouse over open space the fleet panel shows the selected fleet.
            OpenSpaceNear(capital);
            game.Click(RunningGame.Field<Button>(game.Get(() => RunningGame.Field<object>(Starmap, "fleetPanel")), "button"));
            object troops = game.Get(() => RunningGame.Field<object>(Starmap, "transferTroops"));
            Assert.True(game.Get(() => ((global::LostEmpire.NewForms.Window)troops).Visible));
            Assert.Equal(game.Get(() => fleet.army.Size + "/" + fleet.getMaxArmy()), game.Get(() => RunningGame.Field<Label>(troops, "lblTroopsFleet").Text));
            Assert.Equal(game.Get(() => capital.PlanetaryDefense.DefendingArmy.Size + "/" + capital.PlanetaryDefense.MaxArmies),
                game.Get(() => RunningGame.Field<Label>(troops, "lblTroopsSystem").Text));
            // Troops board up to the fleet's room (none in a new game's fleets) and are not lost.
            int total = game.Get(() => fleet.army.Size + capital.PlanetaryDefense.DefendingArmy.Size);
            game.Click(RunningGame.Field<Button>(troops, "btnAssignFleet"));
            Assert.InRange(game.Get(() => fleet.army.Size), 0, game.Get(() => fleet.getMaxArmy()));
            Assert.Equal(total, game.Get(() => fleet.army.Size + capital.PlanetaryDefense.DefendingArmy.Size));
            game.Click(RunningGame.Field<Button>(troops, "btnClose"));
        }
    }
}
