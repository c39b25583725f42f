/*
 * Tests a player's turn economy, science and government changes, saving and reloading, trade, hull
 * design indexes, a diplomatic reply and the spacing of quest givers' missions. Most tests start a
 * fresh game with Game.New, change fields of the human player directly, then run the code under
 * test and check the exact figures that follow. The tests share static game state such as
 * modInitiate.players, so they belong to one xUnit collection. The last test builds a
 * PlayerMissionManager on its own and reaches its private method and field through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.LoadSave.DataElements;
using Xunit;

namespace Tests.LostEmpire
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, so tests that share the static game state
    /// cannot overwrite it in the middle of each other's runs.
    /// </summary>
    [Collection("Game")]
    public class PlayerTests
    {
        [Fact]
        public void TurnUpdateMovesTheStocksByTheIncomes()
        {
            Game.New();
            Player human = Game.Human;
            human.FoodStock = 500;
            human.MineralStock = 300;
            human.CreditsStock = 200;
            // With no minerals given to science, upkeep is the only thing that takes from the
            // mineral income, which keeps the figure below easy to trace.
            human.MineralDistribution = 0;
            human.CreditDistribution = 0.5f;

            // Worked example: food 500 + 100 - 20 × 0.6 = 588, minerals 300 + 50 - 150 / 25 = 344,
            // credits 200 + 20 - 20 × 0.5 = 210.
            human.TurnUpdate();

            // Food: 100 farms less 20 people eating 0.6 each. Minerals: 50 mines less 150
            // improvements / 25 upkeep. Credits: 20 people, half of it given to science.
            Assert.Equal(500 + 100 - 12, human.FoodStock);
            Assert.Equal(300 + 50 - 6, human.MineralStock);
            Assert.Equal(200 + 20 - 10, human.CreditsStock);
        }

        [Fact]
        public void SciencePaidForRaisesTheActiveScienceLevel()
        {
            Game.New();
            Player human = Game.Human;
            human.MineralDistribution = 0;
            // A distribution of 2 sends twice the 20-credit income to science each turn, taking
            // the extra from the 100-credit stock.
            human.CreditDistribution = 2f;
            human.CreditsStock = 100;
            human.SciSystems[Sci_Systems.Prospecting].Active = true;

            // 20 credits a turn, doubled from the stock: 40 points a turn; level 1 costs 100.
            human.TurnUpdate();
            human.TurnUpdate();
            // After two turns science has 2 × 40 = 80 points, which is still short of the 100 that
            // level 1 costs.
            Assert.Equal(0, human.SciSystems[Sci_Systems.Prospecting].Level);
            human.TurnUpdate();

            Assert.Equal(1, human.SciSystems[Sci_Systems.Prospecting].Level);
            // The third turn brings the total to 120, so level 1 is bought and the 20 points left
            // over carry into the progress toward level 2.
            Assert.Equal(20, human.SciSystems[Sci_Systems.Prospecting].Progress);
        }

        [Fact]
        public void AGovernmentChangeAppliesItsDrawbacksAtOnceAndGrowsItsBenefits()
        {
            Game.New();
            Player human = Game.Human;
            PlanetarySystem capital = human.Capital;
            human.MineralDistribution = 0;
            Assert.Equal(100, capital.FoodProduction);

            human.Government.ChangeGovernment(Governments.GalacticEmpire);

            // The drawback takes effect at once: ship building already costs 1.1 times as much on
            // the turn of the change.
            Assert.Equal(1.1f, human.Government.GovernmentModifier(GovernmentModifiers.ShipBuilCost), 3);
            Assert.Equal(100, capital.FoodProduction);
            for (int turn = 0; turn < Government.TurnsToSettle; turn++)
                human.TurnUpdate();
            // The benefit comes only after the settling turns, when it raises the capital's food
            // production from 100 to 120, a 20% gain.
            Assert.Equal(120, capital.FoodProduction);
        }

        [Fact]
        public void StoreAndLoadKeepStocksSciencesDesignsDiplomacyAndGovernment()
        {
            Game.New();
            Player human = Game.Human;
            // A second player in slot 1 gives the embassy set below a real counterpart, which the
            // loaded player's diplomacy must still find.
            Player other = new Player(1, modInitiate.Sciences, RaceDescription.EmptyDescription);
            modInitiate.players[1] = other;
            human.FoodStock = 11;
            human.MineralStock = 22;
            human.CreditsStock = 33;
            human.SciEngines[Sci_Engines.FusionEngine].InitializeLevel(3);
            human.SciEngines[Sci_Engines.FusionEngine].Progress = 7;
            HullDesign design = Game.Design();
            design.Name = "Lancer";
            human.Diplomacy.SetEmbasy(other, true);
            human.Government.ChangeGovernment(Governments.GalacticEmpire);
            // One government turn moves the modifiers partway, so the check at the end also tests
            // that this partial progress survives the round trip.
            human.Government.TurnUpdate();

            PlayerData data = human.StorePlayer();
            Player loaded = new Player(modInitiate.Sciences, data);

            // Building a player from stored data puts it back into its slot in
            // modInitiate.players, replacing the player that was saved.
            Assert.Same(loaded, modInitiate.players[0]);
            Assert.Equal("Human", loaded.Name);
            Assert.Equal(PlayerType.Human, loaded.Active);
            Assert.Equal(new[] { 11, 22, 33 }, new[] { loaded.FoodStock, loaded.MineralStock, loaded.CreditsStock });
            Assert.Equal(3, loaded.SciEngines[Sci_Engines.FusionEngine].Level);
            Assert.Equal(7, loaded.SciEngines[Sci_Engines.FusionEngine].Progress);
            Assert.Equal(1, loaded.HullDesigns.NumberOfHulldesigns);
            HullDesign loadedDesign = loaded.HullDesigns[HullClasses.Destroyer, 0];
            Assert.Equal("Lancer", loadedDesign.Name);
            // The design comes back with the single ion drive that Game.Design fits, as well as
            // its name.
            Assert.Equal(1, loadedDesign.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled);
            Assert.True(loaded.Diplomacy.HasEmbasyWith(other));
            Assert.Equal(Governments.GalacticEmpire, loaded.Government.currentGovernment);
            Assert.Equal(human.Government.GovernmentModifier(GovernmentModifiers.FoodProduction),
                loaded.Government.GovernmentModifier(GovernmentModifiers.FoodProduction));
        }

        [Fact]
        public void MinesAboveFourHundredTakeNoTradeAway()
        {
            Game.New();
            PlanetarySystem capital = Game.Human.Capital;
            capital.TradePorts = 30;
            // Capital trade is set to 30 ports and 500 mines, 100 above 400.
            capital.Mines = 500;

            // No developed-world bonus in this game, so the 100 mines over 400 add nothing.
            Assert.Equal(30, capital.TradeCapabilities);
        }

        [Fact]
        public void ADesignAddedAfterARemovalTakesAnIndexOfItsOwn()
        {
            Game.New();
            HullDesign first = Game.Design();
            HullDesign second = Game.Design();
            Game.Human.HullDesigns.RemoveHullDesign(first);
            HullDesign third = Game.Design();

            // Looking up each remaining design by hull class and its own Index must return that
            // design, so the index given to the third design cannot collide with the second's.
            Assert.Same(second, Game.Human.HullDesigns[HullClasses.Destroyer, second.Index]);
            Assert.Same(third, Game.Human.HullDesigns[HullClasses.Destroyer, third.Index]);
        }

        [Fact]
        public void AcknowledgingAThreatOfWarPaidOffChargesTheThreatenedEmpireNothing()
        {
            Game.New();
            Player rival = new Player(1, modInitiate.Sciences, RaceDescription.EmptyDescription);
            modInitiate.players[1] = rival;
            rival.MineralStock = 500;
            // The threat carries an amount of 100, and the rival's 500 minerals are what would
            // show a charge.
            DiplomaticMessage threat = new DiplomaticMessage(0, 1, new MessageType(MessageTypes.ThreathenWar), 100, new MessageType(MessageTypes.ReplyYes));
            // This message is the reply to the threat: it records the earlier Yes and offers Ok as
            // its response.
            DiplomaticMessage paid = new DiplomaticMessage(threat, new MessageType(MessageTypes.ReplyYes), new MessageType(MessageTypes.ReplyOk));

            // The rival pays when its yes is committed; the human's Ok only acknowledges it.
            paid.ResponsesSpecific[0].Reply();

            Assert.Equal(500, rival.MineralStock);
        }

        [Fact]
        public void QuestGiversOfferingOnTheSameTurnAreSetOneMinimumGapApart()
        {
            var templates = new Dictionary<QuestGiver, List<MissionTemplate>> { [QuestGiver.Enais] = new List<MissionTemplate>(), [QuestGiver.Bythos] = new List<MissionTemplate>() };
            // 5 turns between missions and no random extra: both givers offer in 5 turns; one step of 10 parts them.
            var missions = new PlayerMissionManager(null, templates, null, null, 5, 0, 10, 0, 0);

            typeof(PlayerMissionManager).GetMethod("EnusureMinimumTurnsBetweenEniasAndBythosMissions", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(missions, null);

            // Reads the private per-giver countdown, in turns, that the private method has just
            // adjusted.
            var turns = Turn.TurnTests.Field<Dictionary<QuestGiver, uint>>(missions, "noOfTurnsTilNextMission");
            Assert.Equal(10, Math.Abs((int)turns[QuestGiver.Enais] - (int)turns[QuestGiver.Bythos]));
        }
    }
}
