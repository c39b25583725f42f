/*
 * Runs BattleCalculator.CalculateBattle on small fleets built with the BattleGame helpers. It
 * checks the winner, which ships remain, the recorded class counts and frames, and the troops a
 * winning defender keeps. A last test calls ShipBehavior.FindEnemyTargets directly on BattleShips
 * placed by hand and checks which enemy a weapon picks. Each test starts with BattleGame.Start and
 * builds its own players and fleets.
 */
using System.Collections.Generic;
using System.Linq;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.Battleview.Behaviors;
using LostEmpire.GameLogic;
using Microsoft.DirectX;
using Xunit;

namespace Tests.LostEmpire.Battle
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another; these tests set static game state
    /// such as modInitiate.Stars.
    /// </summary>
    [Collection("Game")]
    public class BattleCalculatorTests
    {
        // A system with one planet, owned by nobody (no planetary defence takes part).
        static PlanetarySystem System()
        {
            PlanetarySystem system = new PlanetarySystem(0);
            system.PlanetCount = 1;
            system.PlanetType[0] = 1;
            system.PlanetSize[0] = 50;
            system.BuildRenderableObjects();
            // The calculator's system is made the only entry of modInitiate.Stars, replacing
            // whatever was there.
            modInitiate.Stars = new[] { system };
            return system;
        }

        [Fact]
        public void TheStrongerFleetWinsAndOnlyTheLosersShipsAreGone()
        {
            BattleGame.Start();
            Player defender = BattleGame.NewPlayer(0, Race.Human, "Defender");
            Player attacker = BattleGame.NewPlayer(1, Race.Horde, "Attacker");
            // Battleships, the slowest warships: the fleets start 2000 apart and have to close in first.
            Fleet defending = BattleGame.Ships(defender, HullClasses.Battleship, 1, 1);
            Fleet attacking = BattleGame.Ships(attacker, HullClasses.Battleship, 3, 5);
            BattleCalculator calculator = new BattleCalculator();

            BattleRecorder battle;
            GroundBattle groundBattle;
            BattleResult result = calculator.CalculateBattle(1234, System(), defending, attacking, false, out battle, out groundBattle);

            Assert.Equal(BattleResult.AttackersWon, result);
            Assert.Equal(result, battle.Result);
            // The losing fleet's ships are removed from the Fleet object itself.
            Assert.Empty(defending);
            Assert.Equal(3, attacking.Count());
            Assert.True(attacking.All(ship => ship.HitPoints > 0));
            Assert.Equal(1, battle.Defender.ShipClassInfo[(int)HullClasses.Battleship].CountBeforeBattle);
            Assert.Equal(0, battle.Defender.ShipClassInfo[(int)HullClasses.Battleship].CountAfterBattle);
            Assert.Equal(3, battle.Attacker.ShipClassInfo[(int)HullClasses.Battleship].CountAfterBattle);
            // Decided before the frame limit: the last frames show only the winners.
            Assert.True(battle.Frames.Count < calculator.MaxFrames);
            Assert.Equal(3, battle.Frames.Last().Ships.Count);
        }

        [Fact]
        public void ADefendingFleetThatWinsKeepsAllTheTroopsItsMarineModulesHold()
        {
            BattleGame.Start();
            Fleet defending = BattleGame.Ships(BattleGame.NewPlayer(0, Race.Human, "Defender"), HullClasses.Battleship, 2, 5);
            Fleet attacking = BattleGame.Scouts(BattleGame.NewPlayer(1, Race.Horde, "Attacker"), 1, 0);
            // One marine module goes on the first ship's hull design, then the army is filled to
            // getMaxArmy. After the win the army must still be at that maximum.
            defending.First().HullDesign.HullEquipment[Sci_HullEquipment.MarineAssaultModule].NumberOfItemsInstalled = 1;
            defending.army.Size = defending.getMaxArmy();
            BattleRecorder battle;
            GroundBattle groundBattle;

            BattleResult result = new BattleCalculator().CalculateBattle(7, null, defending, attacking, false, out battle, out groundBattle);

            Assert.Equal(BattleResult.DefendersWon, result);
            Assert.Equal(defending.getMaxArmy(), defending.army.Size);
        }

        [Fact]
        public void AnUnarmedShipWithNoFriendToFollowHoldsItsPlaceAndIsCaughtByASlowerWarship()
        {
            BattleGame.Start();
            Fleet unarmed = BattleGame.Scouts(BattleGame.NewPlayer(0, Race.Human, "Defender"), 1, 0);
            Fleet patrol = BattleGame.Ships(BattleGame.NewPlayer(1, Race.Horde, "Attacker"), HullClasses.Patrol, 1, 1);
            BattleRecorder battle;
            GroundBattle groundBattle;

            BattleResult result = new BattleCalculator().CalculateBattle(5, null, unarmed, patrol, false, out battle, out groundBattle);

            Assert.Equal(BattleResult.AttackersWon, result);
            // The first ship recorded in the frames has the same position in frame 0 and in frame
            // 100.
            Assert.Equal(battle.Frames[0].Ships[0].Position, battle.Frames[100].Ships[0].Position);
        }

        [Fact]
        public void AShipsFreeWeaponTakesTheNearerOfTwoEnemies()
        {
            BattleGame.Start();
            Ship ship = BattleGame.Scouts(BattleGame.NewPlayer(0, Race.Human, "Agent"), 1, 1).First();
            Fleet enemies = BattleGame.Scouts(BattleGame.NewPlayer(1, Race.Horde, "Enemy"), 2, 1);
            // The agent's position is left as constructed. The targets sit 1000 and 100 along z,
            // and the weapon must take the one at 100.
            BattleShip agent = new BattleShip(modInitiate.ShipProperties, ship, new ShipBehavior(), 0.8f);
            List<BattleShip> targets = enemies.Select(s => new BattleShip(modInitiate.ShipProperties, s, new ShipBehavior(), 0.8f)).ToList();
            targets[0].Position = new Vector3(0, 0, 1000);
            targets[1].Position = new Vector3(0, 0, 100);

            new ShipBehavior().FindEnemyTargets(agent, targets);

            Assert.Equal(new Vector3(0, 0, 100), agent.Weapons.Single().Target.Position);
        }
    }
}
