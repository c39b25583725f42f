/*
 * Moves player state between the live game, held in modInitiate, and a serializable snapshot.
 * readDataFromGame fills the arrays and relation list from the game. writeDataToGame builds fresh
 * Player, MinorRace and Immortal objects from them, while restoreDataToGame updates the players
 * already in modInitiate.players and rebuilds only the immortals. Both load paths then link each
 * saved diplomatic relation into both parties and finish by initializing AI on every active
 * player. The arrays are indexed by Player.Index, so a slot in the snapshot is the player's slot
 * in modInitiate.players.
 */
namespace LostEmpire.LoadSave.DataElements
{
    using LostEmpire.GameLogic;
    using LostEmpire.GameLogic.Diplomacy;
    using LostEmpire.GameLogic.Immortals;
    using LostEmpire.GameLogic.MinorRaces;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class PlayerInfo : GameDataIO
    {
        public PlayerData[] players;
        public MinorRaceData[] minorRaces;
        public ImmortalRaceData[] immortals;
        public List<DiplomacticRelation_Data> diplomaticRelations;

        public void readDataFromGame()
        {
            // Both arrays get the full players length so any Index fits, and each slot stays null
            // unless a player of that kind sits there; immortals has two fixed slots, Enais at 0
            // and Bythos at 1.
            this.players = new PlayerData[modInitiate.players.Length];
            this.minorRaces = new MinorRaceData[modInitiate.players.Length];
            this.immortals = new ImmortalRaceData[2];
            foreach (Player player in modInitiate.players)
            {
                if (player == null)
                {
                    continue;
                }
                // The immortal checks do not end the iteration, so an immortal is also stored by
                // the branch below into players or minorRaces at its Index.
                if (player.Race == Race.Enais)
                {
                    immortals[0] = (player as Immortal).Store();
                }
                else if (player.Race == Race.Bythos)
                {
                    immortals[1] = (player as Immortal).Store();
                }
                if (!player.IsMinorRace)
                {
                    players[player.Index] = player.StorePlayer();
                }
                else
                {
                    minorRaces[player.Index] = (player as MinorRace).Store();
                }
            }
            // Each stored relation is kept in relations and Contains skips one already seen, so a
            // relation returned both for A to B and for B to A is saved once; writeDataToGame sets
            // this up by handing one relation to both players.
            List<DiplomaticRelation> relations = new List<LostEmpire.GameLogic.Diplomacy.DiplomaticRelation>();
            diplomaticRelations = new List<DiplomacticRelation_Data>();
            foreach (Player playerA in modInitiate.ActivePlayers.Values)
            {
                foreach (Player playerB in modInitiate.ActivePlayers.Values)
                {
                    if (playerA != playerB && !relations.Contains(playerA.Diplomacy.GetDiplomaticRelation(playerB.Index)))
                    {
                        relations.Add(playerA.Diplomacy.GetDiplomaticRelation(playerB.Index));
                        diplomaticRelations.Add(playerA.Diplomacy.GetDiplomaticRelation(playerB.Index).Store(playerA, playerB));
                    }
                }
            }
        }

        /// <summary>
        /// Expects minorRaces to be no longer than players, as readDataFromGame makes them equal,
        /// because minor races go into the same modInitiate.players array.
        /// </summary>
        public void writeDataToGame()
        {
            modInitiate.players = new Player[players.Length];
            modInitiate.MinorRaces = new Dictionary<int, MinorRace>();
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null)
                {
                    modInitiate.players[i] = new Player(modInitiate.Sciences, players[i]);
                }
                else
                {
                    modInitiate.players[i] = null;
                }
            }

            for (int i = 0; i < minorRaces.Length; i++)
            {
                if (minorRaces[i] != null)
                {
                    // A minor race replaces whatever the loop above left in slot i and is also
                    // registered in MinorRaces under the same index.
                    modInitiate.players[i] = new MinorRace(modInitiate.Sciences, minorRaces[i]);
                    modInitiate.MinorRaces.Add(i, modInitiate.players[i] as MinorRace);
                }
            }
            // Immortals are created after both player loops so their Immortal objects overwrite
            // the plain Player or MinorRace built for the same Index; slot 0 is rebuilt every
            // time, slot 1 only when it was saved.
            Player immortal = new Immortal(immortals[0], modInitiate.Sciences);
            modInitiate.players[immortal.Index] = immortal;
            (immortal as Immortal).CreateShipDesigns(true);
            if (immortals[1] != null)
            {
                immortal = new Immortal(immortals[1], modInitiate.Sciences);
                modInitiate.players[immortal.Index] = immortal;
                (immortal as Immortal).CreateShipDesigns(true);
            }
            foreach (DiplomacticRelation_Data relation in diplomaticRelations)
            {
                // The relation is built once and handed to both owners, each with the other's ID,
                // so both sides start from the same saved state.
                DiplomaticRelation dRelation = new LostEmpire.GameLogic.Diplomacy.DiplomaticRelation(relation);
                modInitiate.players[relation.OwnerID1].Diplomacy.InitializeDiplomaticRelation(dRelation, relation.OwnerID2);
                modInitiate.players[relation.OwnerID2].Diplomacy.InitializeDiplomaticRelation(dRelation, relation.OwnerID1);
            }
            // AI initialization runs last, once every player, immortal and relation is in place.
            foreach (Player PPlayer in modInitiate.ActivePlayers.Values)
            {
                PPlayer.InitializeAIAfterLoad();
            }
        }

        /// <summary>
        /// Reloads into an existing game: each non-null saved player needs an object already in the
        /// same modInitiate.players slot, which Restore updates in place; minor races are not
        /// touched here.
        /// </summary>
        public void restoreDataToGame()
        {
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null)
                {
                    modInitiate.players[i].Restore(players[i]);
                }
            }
            // Immortals, unlike players, are replaced with new objects rather than restored in
            // place.
            Player immortal = new Immortal(immortals[0], modInitiate.Sciences);
            modInitiate.players[immortal.Index] = immortal;
            (immortal as Immortal).CreateShipDesigns(true);
            if (immortals[1] != null)
            {
                immortal = new Immortal(immortals[1], modInitiate.Sciences);
                modInitiate.players[immortal.Index] = immortal;
                (immortal as Immortal).CreateShipDesigns(true);
            }
            foreach (DiplomacticRelation_Data relation in diplomaticRelations)
            {
                DiplomaticRelation dRelation = new LostEmpire.GameLogic.Diplomacy.DiplomaticRelation(relation);
                modInitiate.players[relation.OwnerID1].Diplomacy.InitializeDiplomaticRelation(dRelation, relation.OwnerID2);
                modInitiate.players[relation.OwnerID2].Diplomacy.InitializeDiplomaticRelation(dRelation, relation.OwnerID1);
            }
            foreach (Player PPlayer in modInitiate.ActivePlayers.Values)
            {
                PPlayer.InitializeAIAfterLoad();
            }
        }
    }

    [Serializable]
    class Leaders_MaxLeaders
    {
    }
    [Serializable]
    public class FleetData
    {
        public List<WayPointData> waypoints;
        public int Index;
        public int Born;
        public int OwnerID;
        public string Name;
        public int X;
        public int Y;
        public int Order;
        public int Intercept;
        public int DSRange;
        public int CSRange;
        public bool InOrbit;
        public bool[] ScannedBy;
        public CommandData AICommand;
        public ShipData[] ships;
        public ArmyData armyData;
        public float drawRotation;
        public float rotation;
        public float oldRotation;
        public float deltaRotation;
        public float rotationProgress;
        public float rotationSpeed;
        public bool isMissionTarget;
        public int FleetType;
        public PathData Path;

        public FleetData()
        {
        }
    }

    [Serializable]
    public class ShipData
    {
        public int HitPoints;
        public int Damage;
        public int HulldesignID;
        public int OwnerID;
        public int HullClass;
        public int Role;
        public int ownerFleetID;

        public ShipData()
        {
        }
    }

    [Serializable]
    public class CommandData
    {
        public int type;
        public int asset;
        public GoalData target;

        public CommandData()
        {
        }
    }

    [Serializable]
    public class PathData
    {
        public int target;

        public PathData()
        {
        }
    }

    [Serializable]
    public class GoalData
    {
        public int targettype;
        public int target;
        public float priority;
        public int type;
        public int upgradeBudget;
    }
}
