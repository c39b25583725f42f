/*
 * Holds one player's diplomatic state toward every player slot: relation objects with a war flag
 * and pacts, history, embassy flags, influence, per-science-area information flags and pending
 * negotiation events. A numeric standing toward another player is the sum of per-Relation parts:
 * government, race, shared friends, the Enais and Bythos players, past events, and four score
 * comparisons. Standings map to attitude bands and to text loaded from sheets. It also tracks
 * fleets being spied on; each spy ends at random after a while and, while it lasts, marks nearby
 * systems and fleets as scanned for the owner. Relation objects must be set through
 * InitializeDiplomaticRelation before war or pact queries, and both static text tables must be
 * loaded before GetRelationText. Store, the data constructor and Restore carry history, embassies,
 * influence and science flags to and from Diplomaci_Data; relations, spied fleets and negotiations
 * are not part of that data.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Contact;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using ExcelLoader;

namespace LostEmpire.GameLogic.Diplomacy
{
    class Diplomaci
    {
        private Player owner;
        /// <summary>
        /// One slot per player index, each null until InitializeDiplomaticRelation fills it; every
        /// war and pact method dereferences the slot for the given player.
        /// </summary>
        private DiplomaticRelation[] relations = new DiplomaticRelation[modInitiate.maxPlayers];
        private ConfigArray<DiplomaticHistory, PlayerIndexer, Player> history = new ConfigArray<DiplomaticHistory,PlayerIndexer,Player>(modInitiate.maxPlayers);
        /// <summary>
        /// Embassy flag per player index, read by HasEmbasyWith and written by SetEmbasy.
        /// </summary>
        private bool[] hasEmbasy = new bool[modInitiate.maxPlayers];
        /// <summary>
        /// Influence per player index; AddToInfluence caps it at 100 from above but sets no lower
        /// bound.
        /// </summary>
        private int[] influence = new int[modInitiate.maxPlayers];
        /// <summary>
        /// For each player, one flag per Sci_Areas value; the inner arrays are created in the
        /// constructors, sized by the number of Sci_Areas values.
        /// </summary>
        private ConfigArray<ConfigArray<bool, SciAreaIndexer, Sci_Areas>, PlayerIndexer, Player> scienceInformation = new ConfigArray<ConfigArray<bool,SciAreaIndexer,Sci_Areas>,PlayerIndexer,Player>(modInitiate.maxPlayers);
        /// <summary>
        /// Per player, at most one pending InfluenceEvent per InfluenceAction key;
        /// ClearNegotiationMessage empties every dictionary.
        /// </summary>
        public ConfigArray<Dictionary<InfluenceAction, InfluenceEvent>, PlayerIndexer, Player> DiplomaticNegotiations = new ConfigArray<Dictionary<InfluenceAction, InfluenceEvent>, PlayerIndexer, Player>(modInitiate.maxPlayers);
        

        /// <summary>
        /// Keyed by the target fleet's Index, so spying on a fleet that is already tracked reuses
        /// its entry instead of adding a second one.
        /// </summary>
        private Dictionary<int, FleetSpy> fleetsSpiedUpon = new Dictionary<int, FleetSpy>();

        /// <summary>
        /// A repeat spy on a tracked fleet only resets that entry's turn count, which extends how
        /// long it can survive in TurnUpdate.
        /// </summary>
        public void SpyOnFleet(Fleet fleet)
        {
            if(fleetsSpiedUpon.ContainsKey(fleet.Index))
            {
                fleetsSpiedUpon[fleet.Index].NewSpy();
            }
            else
            {
                fleetsSpiedUpon.Add(fleet.Index, new FleetSpy(fleet));
            }
        }


        /// <summary>
        /// Counts the turns since the last spy on one fleet; the outer TurnUpdate asks it each turn
        /// whether the spy still holds.
        /// </summary>
        class FleetSpy
        {
            int turnsSpied;
            Fleet target;
            public FleetSpy(Fleet targetFleet)
            {
                turnsSpied = 0;
                target = targetFleet;
            }
            public void NewSpy()
            {
                turnsSpied = 0;
            }
            public Fleet Fleet
            {
                get
                {
                    return this.target;
                }
            }
            /// <summary>
            /// Returns false when the spy ends. For the first 10 turns it always holds; after that
            /// it ends when a draw bounded by 4 × turns falls under 40, so if Next draws from zero
            /// up to its bound, at 11 turns 40 of 44 values end it and at 20 turns 40 of 80 do.
            /// </summary>
            public bool TurnUpdate()
            {
                turnsSpied++;
                if (turnsSpied > 10 && modInitiate.Random.Next(turnsSpied * 4) < 40)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Expires spies first, then advances every relation that has been set; null relation slots
        /// are skipped.
        /// </summary>
        public void TurnUpdate()
        {
            // Expired spies are collected and removed in a second loop, because removing from the
            // dictionary while enumerating its Values would break the enumeration.
            List<FleetSpy> removeFleets = new List<FleetSpy>();
            foreach(FleetSpy spy in fleetsSpiedUpon.Values)
            {
                if(spy.TurnUpdate() == false)
                {
                    removeFleets.Add(spy);
                }
            }
            foreach(FleetSpy removeSpy in removeFleets)
            {
                fleetsSpiedUpon.Remove(removeSpy.Fleet.Index);
            }

            foreach (DiplomaticRelation relation in relations)
            {
                if (relation != null)
                {
                    relation.TurnUpdate();
                }
            }
        }

        /// <summary>
        /// For each tracked fleet, marks the owner's Scanned flag on every planetary system within
        /// the fleet's CSRange and on every fleet within its DSRange, using sphere queries on the
        /// shared quad tree.
        /// </summary>
        public void PerformSpyScans()
        {
            List<PlanetarySystem> systems; List<Fleet> fleets;
            foreach(FleetSpy spy in fleetsSpiedUpon.Values)
            {
                systems = modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new BoundingSphere(spy.Fleet.Position, spy.Fleet.CSRange));
                foreach(PlanetarySystem system in systems)
                {
                    system.Scanned[owner.Index] = true;
                }
                    fleets = modInitiate.QuadTree.GetItemsInRange<Fleet>(new BoundingSphere(spy.Fleet.Position, spy.Fleet.DSRange));
                foreach (Fleet fleet in fleets)
                {
                    fleet.Scanned[owner.Index] = true;
                }
                    // The spied fleet itself is always marked, whether or not the range query
                    // returned it.
                    spy.Fleet.Scanned[owner.Index] = true;
            }
        }



        public ConfigArray<DiplomaticHistory, PlayerIndexer, Player> DiplomaticHistory
        {
            get
            {
                return this.history;
            }
        }

        public ConfigArray<ConfigArray<bool, SciAreaIndexer, Sci_Areas>, PlayerIndexer, Player> ScienceInformation
        {
            get
            {
                return this.scienceInformation;
            }
        }

        public void ClearNegotiationMessage()
        {
            for (int i = 0; i < this.DiplomaticNegotiations.Length; i++)
            {
                this.DiplomaticNegotiations[i].Clear();
            }
        }

        /// <summary>
        /// Fresh-game setup: one empty history per player slot, a science flag array per player
        /// with one entry per Sci_Areas value, and an empty negotiation dictionary per player;
        /// relations stay null until set.
        /// </summary>
        public Diplomaci(Player owner)
        {
            this.owner = owner;
            for (int i = 0; i < this.history.Length; i++)
            {
                this.history[i] = new DiplomaticHistory();
            }
            for (int i = 0; i < this.scienceInformation.Length; i++)
            {
                this.scienceInformation[i] = new ConfigArray<bool, SciAreaIndexer, Sci_Areas>(Enum.GetValues(typeof(Sci_Areas)).Length);
            }
            for (int i = 0; i < DiplomaticNegotiations.Length; i++)
            {
                this.DiplomaticNegotiations[i] = new Dictionary<InfluenceAction, InfluenceEvent>();
            }
        }
        /// <summary>
        /// True while any diplomatic message links the two players: one sent by the other player
        /// still in the owner's messages, one sent by the owner still in the other player's
        /// messages, or one in the shared ContactMessages list between them in either direction.
        /// ReplyOk messages are ignored only in the shared list.
        /// </summary>
        public bool CurrentlyNegotiating(Player withPlayer)
        {
            foreach(ContactMessage message in this.owner.Messages)
            {
                if (message is DiplomaticMessage && message.Sender == withPlayer)
                    return true;
            }
            foreach (ContactMessage message in withPlayer.Messages)
            {
                if (message is DiplomaticMessage && message.Sender == this.owner)
                    return true;
            }
            foreach (ContactMessage message in modInitiate.ContactMessages)
            {
                if (message is DiplomaticMessage)
                {
                    if ((message.Sender == this.owner && message.Reciever == withPlayer) ||
                        (message.Sender == withPlayer && message.Reciever == this.owner))
                    {
                        if ((message as DiplomaticMessage).Type != MessageTypes.ReplyOk)
                            return true;
                    }
                }
            }
            return false;
        }

        public void InitializeDiplomaticRelation(DiplomaticRelation relation, int playerID)
        {
            this.relations[playerID] = relation;
        }
        
        /// <summary>
        /// A player is never at war with itself, and any pairing that involves a minor race counts
        /// as war before the relation slot is read, so minor races need no relation entry for this
        /// check.
        /// </summary>
        public bool IsAtWar(Player withPlayer)
        {
            if (withPlayer == this.owner)
                return false;
            if (this.owner.Active == PlayerType.MinorRace || withPlayer.Active == PlayerType.MinorRace)
                return true;
            else
                return this.relations[withPlayer.Index].AtWar;
        }
        /// <summary>
        /// Activates the pact in the owner's relation; a non-aggression pact also clears the war
        /// flag through the owner's Diplomacy member. The other player's relation toward the owner
        /// is not changed here.
        /// </summary>
        public void ActivatePact(PactTypes pact, Player withPlayer)
        {
            this.relations[withPlayer.Index].Pacts[(int)pact].Activate();
            if (pact == PactTypes.NonAggression)
                this.owner.Diplomacy.DeclarePeace(withPlayer);
        }
        public void CancelPact(PactTypes pact, Player withPlayer)
        {
            this.relations[withPlayer.Index].Pacts[(int)pact].Active = false;
        }
        public void DeclareWar(Player withPlayer)
        {
            this.relations[withPlayer.Index].AtWar = true;
        }
        public void DeclarePeace(Player withPlayer)
        {
            this.relations[withPlayer.Index].AtWar = false;
        }
        public bool HasPactWith(int playerID, PactTypes pact)
        {
            return this.relations[playerID].Pacts[(int)pact].Active;
        }

        /// <summary>
        /// Scans every pact without stopping early; the result is true if at least one is active.
        /// </summary>
        public bool HasAnyPactWith(int playerID)
        {
            bool hasPacts = false;
            foreach(Pact pact in this.relations[playerID].Pacts)
            {
                if (pact.Active)
                    hasPacts = true;
            }
            return hasPacts;
        }

        /// <summary>
        /// Counts the active pacts in this player's relation; zero when none is active.
        /// </summary>
        public int NumberOfPacts(int playerID)
        {
            int nbrPacts = 0;
            foreach (Pact pact in this.relations[playerID].Pacts)
            {
                if (pact.Active)
                    nbrPacts++;
            }
            return nbrPacts;
        }

        public int Influence(Player withPlayer)
        {
            return influence[withPlayer.Index];
        }

        /// <summary>
        /// Example: influence 95 plus 10 is stored as 100, while a large negative amount is kept as
        /// it is.
        /// </summary>
        public void AddToInfluence(Player withPlayer, int amount)
        {
            this.influence[withPlayer.Index] += amount;
            this.influence[withPlayer.Index] = Math.Min(influence[withPlayer.Index], 100);
        }

        public bool HasPactWith(Player player, PactTypes pact)
        {
            return this.relations[player.Index].Pacts[(int)pact].Active;
        }

        public bool HasFoundOpponent(int playerID)
        {
            return owner.KnowsPlayer(modInitiate.players[playerID]);
        }

        public DiplomaticRelation GetDiplomaticRelation(int playerID)
        {
            return this.relations[playerID];
        }

        /// <summary>
        /// Bands: below -30 War, -30 to -11 Hostile, -10 to 10 Neutral, 11 to 30 Friendly, above 30
        /// Alliance. The player argument does not change the result.
        /// </summary>
        public Attitude GetAttitude(Player player, int standing)
        {
            if (standing < -30)
            {
                return Attitude.War;
            }
            else if (standing >= -30 && standing < -10)
            {
                return Attitude.Hostile;
            }
            else if (standing >= -10 && standing <= 10)
            {
                return Attitude.Neutral;
            }
            else if (standing > 10 && standing <= 30)
            {
                return Attitude.Friendly;
            }
            else
            {
                return Attitude.Alliance;
            }
        }
        public string GetAttitudeText(Player player, int standing)
        {
            return LanguageData.getAttitudeNames(GetAttitude(player, standing), GameData.Language);
        }
        /// <summary>
        /// Returns sheet text for one relation component. Components before Military are banded by
        /// CalculateRelation; the four score components use the raw GetScoreRelation value together
        /// with whether the other player is stronger.
        /// </summary>
        public string GetRelationText(Player player, Relation relation)
        {
            // Bands here are narrower than in GetAttitude: below -5, -5 to -3, -2 to 2, 3 to 5,
            // above 5, read as indices 0 to 4 of the array filled by LoadAttitudesRelations.
            if (relation < Relation.Military)
            {
                int standing = CalculateRelation(relation, player);
                if (standing < -5)
                {
                    return attitudesRelations[relation][0];
                }
                else if (standing >= -5 && standing < -2)
                {
                    return attitudesRelations[relation][1];
                }
                else if (standing >= -2 && standing <= 2)
                {
                    return attitudesRelations[relation][2];
                }
                else if (standing > 2 && standing <= 5)
                {
                    return attitudesRelations[relation][3];
                }
                else
                {
                    return attitudesRelations[relation][4];
                }
            }
            else
            {
                // Unlike CalculateRelation, this value is not limited by half the smaller score,
                // so the text can reflect a standing that the total standing does not fully count.
                bool stronger;
                int standing = 0;
                switch (relation)
                {
                    case Relation.Military:
                        standing = GetScoreRelation(this.owner, player, Score.FleetStrength, out stronger);
                        break;
                    case Relation.Expansion:
                        standing = GetScoreRelation(this.owner, player, Score.EmpireSize, out stronger);
                        break;
                    case Relation.Economy:
                        standing = GetScoreRelation(this.owner, player, Score.Economy, out stronger);
                        break;
                    case Relation.Science:
                        standing = GetScoreRelation(this.owner, player, Score.Science, out stronger);
                        break;
                    default:
                        throw new Exception("Error");
                        
                }

                // When the other player has the higher score, the worst to good bands read indices
                // 8 down to 5; when it does not, they read 0 to 3. The best band reads index 4 in
                // both cases.
                if (stronger)
                {
                    if (standing < -5)
                    {
                        return attitudesScore[relation][8];
                    }
                    else if (standing >= -5 && standing < -2)
                    {
                        return attitudesScore[relation][7];
                    }
                    else if (standing >= -2 && standing <= 2)
                    {
                        return attitudesScore[relation][6];
                    }
                    else if (standing > 2 && standing <= 5)
                    {
                        return attitudesScore[relation][5];
                    }
                    else
                    {
                        return attitudesScore[relation][4];
                    }
                }
                else
                {
                    if (standing < -5)
                    {
                        return attitudesScore[relation][0];
                    }
                    else if (standing >= -5 && standing < -2)
                    {
                        return attitudesScore[relation][1];
                    }
                    else if (standing >= -2 && standing <= 2)
                    {
                        return attitudesScore[relation][2];
                    }
                    else if (standing > 2 && standing <= 5)
                    {
                        return attitudesScore[relation][3];
                    }
                    else
                    {
                        return attitudesScore[relation][4];
                    }
                }
            }
        }
        public Pact GetPact(Player opponent, PactTypes pactType)
        {
            return this.relations[opponent.Index].Pacts[(int)pactType];
        }

        /// <summary>
        /// Sums every relation component except Friends. The Friends component itself calls this
        /// for third players, so leaving it out is what prevents endless recursion.
        /// </summary>
        private int GetStandingBeforeFriends(Player player)
        {
            int standing = 0;
            foreach (Relation grade in Enum.GetValues(typeof(Relation)))
            {
                if (grade != Relation.Friends)
                {
                    standing += CalculateRelation(grade, player);
                }
            }
            return standing;
        }

        /// <summary>
        /// Full standing toward a player, the number that GetAttitude bands.
        /// </summary>
        public int GetStanding(Player player)
        {
            return GetStandingBeforeFriends(player) + CalculateRelation(Relation.Friends, player);
        }

        public bool HasEmbasyWith(Player opponent)
        {
            return this.hasEmbasy[opponent.Index];
        }
        public void SetEmbasy(Player opponet, bool embasyActive)
        {
            this.hasEmbasy[opponet.Index] = embasyActive;
        }

        /// <summary>
        /// Returns one signed component of the standing. The simple components return at once; the
        /// score components fall through to a shared cap at the end.
        /// </summary>
        public int CalculateRelation(Relation relation, Player player)
        {
            int a = 0;
            int b = 0;
            switch (relation)
            {
                case Relation.Government:
                    // Looked up in the owner's government type table, indexed by the other
                    // player's current government.
                    return Government.GovernmentTypes[(int)owner.Government.currentGovernment].Relations[(int)player.Government.currentGovernment];
                case Relation.Racial:
                    // Taken from the owner race's relation table, indexed by the other player's
                    // race.
                    return modInitiate.RaceDesc[this.owner.Race].Relations[(int)(player.Race)];
                // Compares how the owner and the other player each regard every third active
                // player: count starts at 10 and gains half the other player's standing minus half
                // the owner's standing toward each one.
                case Relation.Friends:
                    int count = 10;
                    foreach (Player otherPlayer in modInitiate.ActivePlayers.Values)
                    {
                        if (otherPlayer != this.owner && otherPlayer != player)
                        {
                            int diff1 = GetStandingBeforeFriends(otherPlayer);
                            int diff2 = player.Diplomacy.GetStandingBeforeFriends(otherPlayer);
                            count += (diff2 / 2 - diff1 / 2);
                        }
                    }
                    // Example: with 4 active players and count 26, the result is 26 / 8 = 3 by
                    // integer division; the value is then clamped to the range -10 to 10.
                    return Math.Max(-10, Math.Min(10, count / (2 * modInitiate.ActivePlayers.Count)));
                // For each of the Enais and Bythos players that exists and is not dead, combines
                // its standing toward the owner and toward the other player.
                case Relation.EnaisBythos:
                    int temp = 0;
                    int enaisStanding = 0;
                    int bythosStanding = 0;
                    bool hasEnais = false;
                    bool hasBythos = false;
                    if (modInitiate.EnaisPlayer != null && modInitiate.EnaisPlayer.Active != PlayerType.Dead)
                    {
                        int standing10 = modInitiate.EnaisPlayer.GetStanding(owner);
                        int standing11 = modInitiate.EnaisPlayer.GetStanding(player);
                        // The multiplier is (50 − |difference|) / 5, so it grows as the two
                        // standings get closer. Example: standings 20 and 30 give a multiplier of
                        // 8 and a weight of 0.5, so the part is 4.
                        float multiplier = (-(Math.Abs(standing10 - standing11) - 50) / 5f);
                        float weight = (((Math.Abs(standing10) + Math.Abs(standing11)) / 100f));
                        enaisStanding = (int)(multiplier * weight);
                        hasEnais = true;
                    }
                    if (modInitiate.BythosPlayer != null && modInitiate.BythosPlayer.Active != PlayerType.Dead)
                    {
                        int standing20 = modInitiate.BythosPlayer.GetStanding(owner);
                        int standing21 = modInitiate.BythosPlayer.GetStanding(player);
                        float multiplier = (-(Math.Abs(standing20 - standing21) - 50) / 5f);
                        float weight = ((Math.Abs(standing20) + Math.Abs(standing21)) / 100f);
                        bythosStanding = (int)(multiplier * weight);
                        hasBythos = true;
                    }
                    // With neither faction present the part is 0; with one present it is that
                    // faction's value; with both it is their average, truncated.
                    if (!hasEnais && !hasBythos)
                        temp = 0;
                    else if (hasEnais && !hasBythos)
                        temp = enaisStanding;
                    else if (!hasEnais && hasBythos != false)
                        temp = bythosStanding;
                    else
                        temp = (int)((enaisStanding / 2f) + (bythosStanding / 2f));
                    return temp;
                // The modifier kept in this player's DiplomaticHistory.
                case Relation.PastEvent:
                    return this.history[player.Index].HistoryModifier;
                /*
                 * End simple relations
                 */
                
                /*
                 * Begin score-based relations
                 */
                case Relation.Military:
                    // a is the score comparison and b is the smaller of the two players' scores
                    // for the same measure.
                    a = GetScoreRelation(this.owner, player, Score.FleetStrength);
                    b = Math.Min(modInitiate.VictoryConditionManager.GetPlayerScore(this.owner).Scores[Score.FleetStrength],
                        modInitiate.VictoryConditionManager.GetPlayerScore(player).Scores[Score.FleetStrength]);
                    break;
                case Relation.Expansion:
                    a = GetScoreRelation(this.owner, player, Score.EmpireSize);
                    b = Math.Min(modInitiate.VictoryConditionManager.GetPlayerScore(this.owner).Scores[Score.EmpireSize],
                        modInitiate.VictoryConditionManager.GetPlayerScore(player).Scores[Score.EmpireSize]);
                    break;
                case Relation.Economy:
                    a = GetScoreRelation(this.owner, player, Score.Economy);
                    b = Math.Min(modInitiate.VictoryConditionManager.GetPlayerScore(this.owner).Scores[Score.Economy],
                        modInitiate.VictoryConditionManager.GetPlayerScore(player).Scores[Score.Economy]);
                    break;
                case Relation.Science:
                    a = GetScoreRelation(this.owner, player, Score.Science);
                    b = Math.Min(modInitiate.VictoryConditionManager.GetPlayerScore(this.owner).Scores[Score.Science],
                        modInitiate.VictoryConditionManager.GetPlayerScore(player).Scores[Score.Science]);
                    break;
                default:
                    throw new Exception("error");
            }
            // Caps score parts by half the smaller score, so tiny empires cannot gain a large
            // score part. Example: a = 6 with scores 8 and 500 gives min(6, 4) = 4. A negative a
            // passes unchanged whenever b / 2 is larger.
            return Math.Min(a, b / 2);
        }

        private int GetScoreRelation(Player player, Player thowardsPlayer, Score score)
        {
            bool stronger;
            return this.GetScoreRelation(player, thowardsPlayer, score, out stronger);
        }

        /// <summary>
        /// Compares towardsPlayer's score with player's. The out flag is true when towardsPlayer
        /// scores higher. A zero score for player returns 0 and marks it not stronger.
        /// </summary>
        private int GetScoreRelation(Player player, Player towardsPlayer, Score score, out bool stronger)
        {
            int power = modInitiate.VictoryConditionManager.GetPlayerScore(player)[score];
            int otherPower = modInitiate.VictoryConditionManager.GetPlayerScore(towardsPlayer)[score];
            if (power == 0)
            {
                stronger = false;
                return 0;
            }
            // The ratio is clamped to 0.5 to 2, and the weight (the sum of both scores divided by
            // 1000) is capped at 1, so the result stays within -10 to 10.
            float ratio = ((float)otherPower / (float)power);
            float multiplier;
            float weight;
            if (ratio <= 1)
            {
                stronger = false;
                if (ratio < 0.5f)
                {
                    ratio = 0.5f;
                }
                // Example: scores 400 and 200 give a ratio of 0.5, a multiplier of -10 and a
                // weight of 0.6, so the result is -6. Equal scores give a multiplier of +10.
                multiplier = ((ratio - 0.75f) * 40f);
                weight = (power + otherPower) / 1000f;
                if (weight > 1f)
                    weight = 1;
                return (int)(multiplier * weight);
            }
            else
            {
                stronger = true;
                if (ratio > 2)
                    ratio = 2;
                // Example: scores 300 and 600 give a ratio of 2, a multiplier of -10 and a weight
                // of 0.9, so the result is -9. Just above 1 the multiplier is close to +10, which
                // joins the weaker branch smoothly.
                float multiplier2 = -(float)((ratio - 1.5) * 20);
                float weight2 = (power + otherPower) / 1000f;
                if (weight2 > 1f)
                    weight2 = 1;
                return (int)(multiplier2 * weight2);
            }
        }

        /// <summary>
        /// Both tables are static and shared by every instance; they must be filled by the two
        /// loaders before GetRelationText is used.
        /// </summary>
        static Dictionary<Relation, string[]> attitudesRelations;
        static Dictionary<Relation, string[]> attitudesScore;

        /// <summary>
        /// For each Relation value from 0 up to but excluding Military, reads five texts from the
        /// sheet rows worst, bad, neutral, good and best, in that Relation's name column, and
        /// stores them at the index of the matching Attitude.
        /// </summary>
        public static void LoadAttitudesRelations(SheetSection sheetSection)
        {
            attitudesRelations = new Dictionary<Relation, string[]>();
            for (int i = 0; i < (int)Relation.Military; i++)
            {
                string[] newAttitudeArray = new string[5];
                newAttitudeArray[(int)Attitude.War] = sheetSection["worst", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Hostile] = sheetSection["bad", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Neutral] = sheetSection["neutral", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Friendly] = sheetSection["good", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Alliance] = sheetSection["best", ((Relation)i).ToString()];
                attitudesRelations.Add((Relation)i, newAttitudeArray);
            }
        }

        /// <summary>
        /// For Military through Science, builds nine texts: each weaker text goes at its Attitude
        /// index and each stronger text at that index plus 5, while bestBoth fills the Alliance
        /// index shared by both sides.
        /// </summary>
        public static void LoadAttitudesScore(SheetSection sheetSection)
        {
            attitudesScore = new Dictionary<Relation, string[]>();
            for (int i = (int)Relation.Military; i <= (int)Relation.Science; i++)
            {
                string[] newAttitudeArray = new string[9];
                newAttitudeArray[(int)Attitude.War] = sheetSection["worstWeaker", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.War + 5] = sheetSection["worstStronger", ((Relation)i).ToString()];

                newAttitudeArray[(int)Attitude.Hostile] = sheetSection["badWeaker", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Hostile + 5] = sheetSection["badStronger", ((Relation)i).ToString()];

                newAttitudeArray[(int)Attitude.Neutral] = sheetSection["neutralWeaker", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Neutral + 5] = sheetSection["neutralStronger", ((Relation)i).ToString()];

                newAttitudeArray[(int)Attitude.Friendly] = sheetSection["goodWeaker", ((Relation)i).ToString()];
                newAttitudeArray[(int)Attitude.Friendly + 5] = sheetSection["goodStronger", ((Relation)i).ToString()];

                newAttitudeArray[(int)Attitude.Alliance] = sheetSection["bestBoth", ((Relation)i).ToString()];
                 
                attitudesScore.Add((Relation)i, newAttitudeArray);
            }
        }

        /// <summary>
        /// Load constructor. History and science arrays are resized to the saved lengths, while
        /// embassy and influence keep maxPlayers slots and copy only the saved entries, so saved
        /// arrays must not be longer than maxPlayers. Negotiations start empty and relations stay
        /// null.
        /// </summary>
        public Diplomaci(Diplomaci_Data data, Player owner)
        {
            this.owner = owner;
            this.history = new ConfigArray<DiplomaticHistory, PlayerIndexer, Player>(data.History.Length);
            for (int i = 0; i < this.history.Length; i++)
            {
                this.history[i] = new DiplomaticHistory(data.History[i]);
            }
            for (int i = 0; i < data.HasEmassy.Length; i++)
            {
                this.hasEmbasy[i] = data.HasEmassy[i];
            }
            for (int i = 0; i < data.Influence.Length; i++)
            {
                this.influence[i] = data.Influence[i];
            }
            for (int i = 0; i < this.DiplomaticNegotiations.Length; i++)
            {
                this.DiplomaticNegotiations[i] = new Dictionary<InfluenceAction, InfluenceEvent>();
            }
            this.scienceInformation = new ConfigArray<ConfigArray<bool, SciAreaIndexer, Sci_Areas>, PlayerIndexer, Player>(data.scienceInformation.Length);
            for (int i = 0; i < this.scienceInformation.Length; i++)
            {
                // Each inner array is sized by the current Sci_Areas count, and its flags are
                // copied from the saved holder.
                this.scienceInformation[i] = new ConfigArray<bool, SciAreaIndexer, Sci_Areas>(Enum.GetValues(typeof(Sci_Areas)).Length);
                for (int j = 0; j < this.scienceInformation[i].Length; j++ )
                {
                    this.scienceInformation[i][j] = data.scienceInformation[i].data[j];
                }
            }
        }

        /// <summary>
        /// Updates the existing objects in place rather than replacing them. History and science
        /// loops run over the current lengths, so the saved data needs at least that many entries.
        /// Negotiations, relations and spied fleets are left as they are.
        /// </summary>
        public void Restore(Diplomaci_Data data)
        {
            for (int i = 0; i < this.history.Length; i++)
            {
                this.history[i].Restore(data.History[i]);
            }
            for (int i = 0; i < data.HasEmassy.Length; i++)
            {
                this.hasEmbasy[i] = data.HasEmassy[i];
            }
            for (int i = 0; i < data.Influence.Length; i++)
            {
                this.influence[i] = data.Influence[i];
            }
            for (int i = 0; i < this.scienceInformation.Length; i++)
            {
                for (int j = 0; j < this.scienceInformation[i].Length; j++)
                {
                    this.scienceInformation[i][j] = data.scienceInformation[i].data[j];
                }
            }
        }

        /// <summary>
        /// Copies history, embassy flags, influence and science flags into fresh arrays of the
        /// current sizes, so later changes to this object do not alter the returned data.
        /// </summary>
        public Diplomaci_Data Store()
        {
            Diplomaci_Data data = new Diplomaci_Data();
            data.History = new DiplomaticHistory_Data[this.history.Length];
            for (int i = 0; i < this.history.Length; i++)
                data.History[i] = this.history[i].Store();
            data.HasEmassy = new bool[this.hasEmbasy.Length];
            for (int i = 0; i < this.hasEmbasy.Length; i++)
                data.HasEmassy[i] = this.hasEmbasy[i];
            data.Influence = new int[this.influence.Length];
            for (int i = 0; i < this.influence.Length; i++)
                data.Influence[i] = this.influence[i];
            data.scienceInformation = new ArrayHolder[this.scienceInformation.Length];
            for (int i = 0; i < this.scienceInformation.Length; i++)
            {
                data.scienceInformation[i] = new ArrayHolder(this.scienceInformation[0].Length);
                for (int j = 0; j < this.scienceInformation[i].Length; j++)
                {
                    data.scienceInformation[i].data[j] = this.scienceInformation[i][j];
                }
            }
            return data;
        }


    }
    /// <summary>
    /// Maps a HistoryEvent to its underlying enum number, for use as an array index.
    /// </summary>
    class IHistoryIndexer : LostEmpire.IIndexer<HistoryEvent>
    {
        public int Index(HistoryEvent a)
        {
            return (int)a;
        }
    }
}
