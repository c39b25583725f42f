/*
 * Holds one AI player's memory between turns: an alert level, a turn stamp per player for contact
 * and for war, planning flags and counters for the war state, two fleet maps, and the turn chosen
 * for allying an immortal. SetAlertLevel recomputes the alert from scanned enemy fleets, and
 * GetAlertLevel only reads the cached result. Turn stamps are kept as absolute turn numbers, and
 * the getters turn them into elapsed turns against modInitiate.TurnNo. Store and Restore move this
 * state to and from KnowledgeBaseData, saving fleets only by key and looking them up again in
 * modInitiate.Fleets on load.
 */
using System;
using System.Collections.Generic;

using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Immortals;

namespace LostEmpire.AI 
{
    class KnownledgeBase
    {

        /// <summary>
        /// None is set when the owner's war state machine is outside WarState, and Green, Yellow
        /// and Red grade threats found by SetAlertLevel.
        /// </summary>
        public enum AlertLevel
        {
            None,
            Green,
            Yellow,
            Red
        }

        private Player owner;
        private AlertLevel alertLevel = AlertLevel.Green;

        private int ownerID;
        private bool initalized = false;

        /// <summary>
        /// Stays -1 until one of the SetTurnToAllyImmortal overloads sets it.
        /// </summary>
        private int turnToAllyImmortal = -1;

        /// <summary>
        /// Absolute turn stamp, not a count, because the TurnsSinceLastWar property subtracts it
        /// from the current turn.
        /// </summary>
        public int turnsSinceLastWar = -1;
        /// <summary>
        /// Both arrays are indexed by player index and hold the turn of contact or war declaration,
        /// with -1 for never.
        /// </summary>
        public int[] contactedPlayer;
        public int[] warPlayer;
        protected int investigationFleet = -1;
        protected bool recalledFleets = false;
        protected bool orderedAttack = false;
        protected bool spottetEnemyPlanets = false;

        protected Dictionary<int, Fleet> homeFleets = new Dictionary<int, Fleet>();
        protected Dictionary<int, Fleet> atEnemyFleets = new Dictionary<int, Fleet>();

        private int hullLevel;
        private int rsLevel;
        private int turnsInPrepair = 0;
        private int maxTurnsBeforeAttack = 30;

        public KnownledgeBase(Player owner)
        {
            ownerID = owner.Index;
            this.owner = owner;
            alertLevel = AlertLevel.Green;
            // The arrays are sized from the global player list, so any player's Index is a valid
            // slot. With a stamp of -1, the elapsed-turn getters return TurnNo + 1.
            warPlayer = new int[modInitiate.players.Length];
            contactedPlayer = new int[modInitiate.players.Length];
            for (int p = 0; p < warPlayer.Length; p++)
            {
                warPlayer[p] = -1;
                contactedPlayer[p] = -1;
            }
        }

        public void SetAlertLevel()
        {
            // The reset to None happens only while the level is not already None. When it is None,
            // the scan below runs and sets a new level.
            if (!(owner.WarSM.CurrentState is LostEmpire.AI.StateMachine.States.WarState) && alertLevel != AlertLevel.None)
            {
                alertLevel = AlertLevel.None;
                return;
            }
            bool enemiesNearSystem = false;
            bool homeAttacked = false;
            foreach (Player sp in modInitiate.ActivePlayers.Values)
            {
                if (sp != owner && owner.Diplomacy.IsAtWar(sp))
                {
                    foreach (Fleet f in sp.OwnedFleets.Values)
                    {
                        // Only enemy fleets the owner has scanned count. Each is tested against
                        // every colonized system, and the capital test repeats the same call, so
                        // homeAttacked never becomes true without enemiesNearSystem.
                        if (f.Scanned[owner.Index])
                        {
                            // enemiesNearSystem is never reset in this loop; the capital is
                            // flagged only when a scanned enemy fleet threatens it directly.
                            foreach (PlanetarySystem ps in owner.ColonizedSystems.Values)
                            {
                                if (f.IsPointInEnemyTerritory(ps.Position, owner))
                                    enemiesNearSystem = true;
                                if (f.IsPointInEnemyTerritory(ps.Position, owner))
                                    if (ps == modInitiate.Stars[owner.Capital.Index])
                                    {
                                        homeAttacked = true;
                                    }
                            }
                        }
                    }
                }
            }
            // Any threatened system without the capital gives Yellow, a threatened capital gives
            // Red, and no threats give Green.
            if (enemiesNearSystem && !homeAttacked)
            {
                alertLevel = AlertLevel.Yellow;
                return;
            }
            if (enemiesNearSystem)
            {
                if (homeAttacked)
                {
                    alertLevel = AlertLevel.Red;
                    return;
                }
            }
            alertLevel = AlertLevel.Green;
        }


        public AlertLevel GetAlertLevel()
        {
            return alertLevel;
        }

        public int TurnsSinceLastWar
        {
            // Getter and setter are asymmetric: setting 40 and reading on turn 55 returns 15.
            get { return (modInitiate.TurnNo - turnsSinceLastWar); }
            set { turnsSinceLastWar = value; }
        }

        public void SetContacted(Player p)
        {
            // The stamp is overwritten on each call, so GetContacted measures from the latest
            // contact, not the first.
            contactedPlayer[p.Index] = modInitiate.TurnNo;
        }

        public int GetContacted(Player p)
        {
            return modInitiate.TurnNo - contactedPlayer[p.Index];
        }

        public void SetWar(Player p)
        {
            warPlayer[p.Index] = modInitiate.TurnNo;
        }

        public int GetWar(Player p)
        {
            return modInitiate.TurnNo - warPlayer[p.Index];
        }

        public Player Owner
        {
            // Reads from the global player list by the stored index rather than from the owner
            // passed to the constructor.
            get { return modInitiate.players[OwnerID]; }
        }

        public int OwnerID
        {
            get { return ownerID; }
        }

        public int InvestigationFleet
        {
            get { return investigationFleet; }
            set { investigationFleet = value; }
        }

        public bool RecalledFleets
        {
            get { return recalledFleets; }
            set { recalledFleets = value; }
        }

        public bool OrderedAttack
        {
            get { return orderedAttack; }
            set { orderedAttack = value; }
        }

        public bool SpottetEnemyPlanets
        {
            get { return spottetEnemyPlanets; }
            set { spottetEnemyPlanets = value; }
        }

        public void ResetStateParams()
        {
            // Clears only the per-attack flags, and leaves spottetEnemyPlanets, the fleet maps and
            // the counters as they are.
            investigationFleet = -1;
            recalledFleets = false;
            orderedAttack = false;
        }

        public Dictionary<int, Fleet> HomeFleets
        {
            get { return homeFleets; }
        }

        public Dictionary<int, Fleet> AtEnemyFeets
        {
            get { return atEnemyFleets; }
        }

        public int HullLevel
        {
            get { return hullLevel; }
            set { hullLevel = value; }
        }

        public int RsLevel
        {
            get { return rsLevel; }
            set { rsLevel = value; }
        }

        public void SetTurnToAllyImmortal()
        {
            // Schedules the alliance a random Next(10, 30) turns after the current turn.
            turnToAllyImmortal = modInitiate.TurnNo + modInitiate.Random.Next(10, 30);
        }

        /// <summary>
        /// Overload used to place an exact turn, such as -1 again.
        /// </summary>
        public void SetTurnToAllyImmortal(int i)
        {
            turnToAllyImmortal = i;
        }

        public int GetTurnToAllyImmortal()
        {
            return turnToAllyImmortal;
        }

        public void AllyTheImmortal(Immortal immortal)
        {
            // Uses the owner cached at construction, not the Owner property.
            immortal.AllyImmortal(owner);
        }

        public int TurnsInPrepair
        {
            get { return turnsInPrepair; }
            set { turnsInPrepair = value; }
        }

        public int MaxTurnsBeforeAttack
        {
            get { return maxTurnsBeforeAttack; }
            set { maxTurnsBeforeAttack = value; }
        }
    
        /// <summary>
        /// The knowledge as save data; fleets are kept by their index.
        /// </summary>
        public LostEmpire.LoadSave.DataElements.KnowledgeBaseData Store()
        {
            LostEmpire.LoadSave.DataElements.KnowledgeBaseData data = new LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
            data.alertLevel = (int)alertLevel;
            data.investigationFleet = investigationFleet;
            data.recalledFleets = recalledFleets;
            data.orderedAttack = orderedAttack;
            data.spottetEnemyPlanets = spottetEnemyPlanets;
            data.HullLevel = hullLevel;
            data.RsLevel = rsLevel;
            data.TurnToAllyImmortal = turnToAllyImmortal;
            data.TurnsInPrepair = turnsInPrepair;
            data.MaxTurnsBeforeAttack = maxTurnsBeforeAttack;
            // Only the fleet keys are written, and Restore resolves them again through
            // modInitiate.Fleets.
            data.homeFleets = new List<int>(homeFleets.Keys).ToArray();
            data.atEnemyFleets = new List<int>(atEnemyFleets.Keys).ToArray();
            // The arrays are cloned so that later stamps do not change data already stored.
            data.contactedRace = (int[])contactedPlayer.Clone();
            data.warRace = (int[])warPlayer.Clone();
            data.turnsSinceWar = turnsSinceLastWar;
            return data;
        }

        /// <summary>
        /// Takes the saved knowledge back; fleets that do not exist (yet) are left out.
        /// </summary>
        public void Restore(LostEmpire.LoadSave.DataElements.KnowledgeBaseData data)
        {
            // The integer is cast back without a range check, so a stored value outside the enum
            // passes through unchanged.
            alertLevel = (AlertLevel)data.alertLevel;
            investigationFleet = data.investigationFleet;
            recalledFleets = data.recalledFleets;
            orderedAttack = data.orderedAttack;
            spottetEnemyPlanets = data.spottetEnemyPlanets;
            hullLevel = data.HullLevel;
            rsLevel = data.RsLevel;
            turnToAllyImmortal = data.TurnToAllyImmortal;
            turnsInPrepair = data.TurnsInPrepair;
            maxTurnsBeforeAttack = data.MaxTurnsBeforeAttack;
            // Cleared first so that entries from before the load cannot mix with saved ones. A key
            // missing from modInitiate.Fleets is skipped, which leaves that map without the fleet.
            homeFleets.Clear();
            atEnemyFleets.Clear();
            Fleet fleet;
            if (data.homeFleets != null)
                foreach (int id in data.homeFleets)
                    if (modInitiate.Fleets.TryGetValue(id, out fleet)) homeFleets[id] = fleet;
            if (data.atEnemyFleets != null)
                foreach (int id in data.atEnemyFleets)
                    if (modInitiate.Fleets.TryGetValue(id, out fleet)) atEnemyFleets[id] = fleet;
            // A null array keeps the current stamps, for example the -1 values set in the
            // constructor.
            if (data.contactedRace != null) contactedPlayer = (int[])data.contactedRace.Clone();
            if (data.warRace != null) warPlayer = (int[])data.warRace.Clone();
            // Restored as the raw stamp, so TurnsSinceLastWar again reports elapsed turns against
            // the loaded TurnNo.
            turnsSinceLastWar = data.turnsSinceWar;
        }
    }
}
