/*
 * Replays a recorded battle in the battle view, stepping and drawing it until it ends. It then
 * checks which ships survived and that closing the view returns to the game state beneath it.
 */
using System.Linq;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;
using Pollux.MDXEngine;
using Xunit;

namespace Tests.LostEmpire.Battle
{
    /// <summary>
    /// Joins the serial "Game" collection because the game keeps its state in statics.
    /// </summary>
    [Collection("Game")]
    public class BattleViewTests
    {
        [Fact]
        public void ARecordedBattleReplaysToItsEndAndClosesBackToTheStateUnderIt()
        {
            BattleGame.Start();
            Player defender = BattleGame.NewPlayer(0, Race.Human, "Defender");
            Player attacker = BattleGame.NewPlayer(1, Race.Horde, "Attacker");
            BattleRecorder battle;
            GroundBattle groundBattle;
            new BattleCalculator().CalculateBattle(7, null, BattleGame.Scouts(defender, 1, 1), BattleGame.Scouts(attacker, 2, 5), false, out battle, out groundBattle);
            GameStateManager states = BattleGame.Framework.GameStateManager;
            // Read before the view is pushed, so it can be compared after Close.
            IGameState under = states.GetCurrentState();

            BattleView view = new BattleView(BattleGame.Framework, battle);
            states.PushState(view);
            view.Forward();
            GameTime time = new GameTime();
            time.ElapsedTime = 0.5f;
            // The 1000-step cap stops a replay that never finishes from looping forever; the
            // assert below then fails instead.
            for (int i = 0; i < 1000 && !view.Finished; i++)
            {
                view.Update(time);
                view.Render(BattleGame.Framework.GraphicsManager.Device, time);
            }

            Assert.True(view.Finished);
            Assert.Equal(0f, view.Speed);
            Assert.Equal(0, view.ShotsInFlight);
            RecordedStartShip lost = battle.Ships.Single(s => s.Race == Race.Human);
            // Three ships: the human one, listed first, is destroyed, and both others survive.
            Assert.Equal(new[] { false, true, true }, view.Ships.Select(s => s.Alive));
            Assert.Equal(lost.ID, view.Ships.First().ID);
            view.Close();
            Assert.Same(under, states.GetCurrentState());
        }
    }
}
