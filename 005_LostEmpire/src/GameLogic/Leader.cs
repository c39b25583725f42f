/*
 * Models one leader of an empire: identity, age, position, diplomatic target and five stats that
 * grow toward caps set by the owner's leader sciences times per-stat affinities. New leaders come
 * from CreateLeader, which picks a slot in modInitiate.AllLeaders whose index becomes the id, and
 * the constructor registers them in the owner's Leaders collection; Kill undoes both. Educate
 * accumulates progress in partialStats and IncreaseStat turns whole points into stat levels.
 * JobSkill derives the skill that Administration sums into bonuses, and the Save/Load region moves
 * fields to and from DataLeader.
 */
using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.DataElements;
using ExcelLoader;

namespace LostEmpire.GameLogic
    {
    /// <summary>
    /// Stores the leader and calculates it's stats/values
    /// </summary>
    class Leader
        {
        /// <summary>
        /// Shared position configuration; it must be set before JobSkill, Educate or the position
        /// properties are used.
        /// </summary>
        public static CfgLeaders ConfigLeaders;

        public int id;
        public int ownerID;
        public string name;
        public int age;
        public LeaderPositions position;
        /// <summary>
        /// -1 means no target; otherwise an index into modInitiate.players.
        /// </summary>
        public int targetID;          //relevant for diplomats and spys

        //stats that the leader has
        private int[] stats;
        //a temporary fraction we use to increase stats
        private float[] partialStats;
        //the limit to which a certain stat can be increased either by clicking or by educateLeader
        private float[] affinities;

        public Player Owner
            {
            get { return modInitiate.players[ownerID]; }
            }

        public int OwnerID
            {
            get { return ownerID; }
            }

        public string Name
            {
            get { return name; }
            }

        public int Age
            {
            get { return age; }
            }

        public LeaderPositions Position
            {
            get { return position; }
            // Setting through the property raises leader_PositionChanged; the constructors and
            // Restore write the field directly, so they raise nothing.
            set 
                {
                position = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.leader_PositionChanged, this);
                }
            }

        public Player Target
            {
            get 
                { 
                if (targetID < 0)
                    return null;

                return modInitiate.players[targetID]; 
                }
            set
                {
                if (value == null)
                    targetID = -1;
                else
                    targetID = value.Index;

                GameEventsManager.Instance.RaiseEvent(GameEvents.leader_targetChanged, this);
                }           
            }

        public int TargetID
            {
            get { return targetID; }
            }

        //Create with type and owner
        public Leader(int id, int ownerID)
            {
            // Registers with the owner first; NameLeader later scans that collection, where this
            // leader's own name is still null and so never matches a drawn name.
            this.id = id;
            this.ownerID = ownerID;
            Owner.Leaders.Add(id, this);

            partialStats = new float[5];
            SetAffinities();

            stats = new int[5];
            targetID = -1;
            position = LeaderPositions.Education;
            for (int i = 0; i < stats.Length; i++)
                stats[i] = modInitiate.Random.Next((int)(5 * affinities[i]), (int)(10 * affinities[i]));

            NameLeader();
            // Starting age lies between a third and just under half of the race's MinAge, e.g.
            // MinAge 30 gives 10 to 14.
            age = modInitiate.Random.Next(Owner.RaceDescription.MinAge / 3, Owner.RaceDescription.MinAge / 2);
            }

        /// <summary>
        /// Used by CreateLeader; even with isGreatLeader false the affinities and stats are drawn
        /// again from the normal pool, while the name and age from the chained constructor stay.
        /// </summary>
        public Leader(int id, int ownerID, bool isGreatLeader)
            : this(id, ownerID)
            {
            // Replaces the normal affinities chosen by the chained constructor, so the stats are
            // rolled again with the new affinities.
            SetAffinities(isGreatLeader);
            for (int i = 0; i < stats.Length; i++)
                stats[i] = modInitiate.Random.Next((int)(5 * affinities[i]), (int)(10 * affinities[i]));
            }

        //Create from data
        public Leader(int id, int ownerID, int[] initialStats)
            : this(id, ownerID)
            {
            // Replaces the rolled stats but keeps the affinities, name and age produced by the
            // chained constructor.
            stats = initialStats;
            }

        /// <summary>
        /// Deals a fixed pool of five affinities onto the five stats in random order, each value
        /// used once; a Gifted race gets the pool with three 1s instead of two and no 0.5.
        /// </summary>
        private void SetAffinities()
            {
            affinities = new float[5];

            List<float> listOfLeaderAffinities = new List<float>();
            if (Owner.RaceDescription.RaceBonuses[RaceSpecials.Gifted] != null)
                {
                listOfLeaderAffinities.Add(1);
                listOfLeaderAffinities.Add(1);
                listOfLeaderAffinities.Add(1);
                listOfLeaderAffinities.Add(0.75f);
                listOfLeaderAffinities.Add(0.75f);
                }
            else
                {
                listOfLeaderAffinities.Add(1);
                listOfLeaderAffinities.Add(1);
                listOfLeaderAffinities.Add(0.75f);
                listOfLeaderAffinities.Add(0.75f);
                listOfLeaderAffinities.Add(0.5f);
                }

            for (int j = 0; j < affinities.Length; ++j)
            {
                // Drawing without replacement: Next(Count) picks from what is left and RemoveAt
                // shrinks the pool, so the loop places every pool value exactly once.
                int index = modInitiate.Random.Next(listOfLeaderAffinities.Count);
                affinities[j] = listOfLeaderAffinities[index];
                listOfLeaderAffinities.RemoveAt(index);
            }
            }

        /// <summary>
        /// Great leaders draw from pools topped by 1.5, which raises both their starting rolls and
        /// their caps in MaxStatLevel.
        /// </summary>
        private void SetAffinities(bool isGreatLeader)			//great Leaders have higher affinities than normal ones
            {
            if(!isGreatLeader)
                {
                SetAffinities();
                return;
                }

            affinities = new float[5];

            List<float> listOfLeaderAffinities = new List<float>();
            if (Owner.RaceDescription.RaceBonuses[RaceSpecials.Gifted] != null)
                {
                listOfLeaderAffinities.Add(1.5f);
                listOfLeaderAffinities.Add(1.5f);
                listOfLeaderAffinities.Add(1f);
                listOfLeaderAffinities.Add(1f);
                listOfLeaderAffinities.Add(0.75f);
                }
            else
                {
                listOfLeaderAffinities.Add(1.5f);
                listOfLeaderAffinities.Add(1f);
                listOfLeaderAffinities.Add(1f);
                listOfLeaderAffinities.Add(0.75f);
                listOfLeaderAffinities.Add(0.75f);
                }

            for (int j = 0; j < affinities.Length; ++j)
            {
                int index = modInitiate.Random.Next(listOfLeaderAffinities.Count);
                affinities[j] = listOfLeaderAffinities[index];
                listOfLeaderAffinities.RemoveAt(index);
            }
            }

        /// <summary>
        /// Age the leader.  Returns true if the leader should be killed.
        /// </summary>
        /// <returns></returns>
        public bool AgeLeader()
            {
            this.age++;

            // Age beyond the race's MinAge plus Cybernetics effectiveness; at zero or less the
            // roll below can never kill.
            int actualAge = this.age - (modInitiate.RaceDesc[(int)Owner.Race].MinAge + (int)Owner.SciLeaders[Sci_Leaders.Cybernetics].Effect.Effectiveness);
            // Death chance per call is actualAge in MaxAge times 5: MaxAge 100 and actualAge 50
            // give 50 in 500, ten percent.
            if (modInitiate.Random.Next(modInitiate.RaceDesc[(int)Owner.Race].MaxAge * 5) < actualAge)
                {
                //the leader dies now
                return true;
                }

            return false;
            }

        /// <summary>
        /// The leader increases his stats randomly
        /// </summary>
        public void Educate()
            {
            LeaderPosition position;
            // Working leaders train only their position's two stats: 0.1 per call to the primary
            // and 0.05 to the secondary, so a point arrives every 10 and 20 calls unless the cap
            // holds it back.
            if (this.Position != LeaderPositions.Education)
                {
                position = ConfigLeaders.Positions[(int)this.position];

                partialStats[(int)position.PrimaryStat] += 0.1f;
                partialStats[(int)position.SecondaryStat] += 0.05f;

                IncreaseStat(position.PrimaryStat);
                IncreaseStat(position.SecondaryStat);
                return;
                }

            //chances to increase each stat
            float trainingRate = 1f;
            float[] chances = new float[5];
            bool[] possibleTraining = new bool[5];
            int actualTrainingPossibilities = 0;
            float chanceSum = 0;
            for (int i = 0; i < 5; i++)
                {
                chances[i] = (float)modInitiate.Random.NextDouble();

                // A stat is eligible only while below its cap, the owner's science effectiveness
                // for it times its affinity.
                if (Owner.SciLeaders[i].Effect.Effectiveness * affinities[i] > this.stats[i])
                    {
                    possibleTraining[i] = true;
                    actualTrainingPossibilities++;
                    chanceSum += chances[i];
                    }
                }

            // Example: with two eligible stats rolling 0.2 and 0.6 they gain 0.25 and 0.75; with
            // none eligible chanceSum stays 0 and this loop adds nothing.
            for (int i = 0; i < 5; i++)
                if (possibleTraining[i])
                    {
                    // chances[i] / chanceSum is each eligible stat's share of the roll, so the
                    // shares add up to one point of progress per call, and high rolls give more.
                    partialStats[i] += trainingRate * chances[i] / chanceSum;
                    IncreaseStat((Sci_Leaders)i);
                    }
            }
        
        /// <summary>
        /// this leader gets a new name
        /// </summary>
        private void NameLeader()
            {
            //get race id
            int raceID = (int)Owner.Race;
            // Draws a random first plus last name from the race's lists until none of the owner's
            // leaders uses it; after 10001 draws the last name is kept even if taken.
            int tries = 0;
            string newName;

            //get a new name
            do
                {
                newName = modInitiate.LeaderNames[raceID].FirstNames[modInitiate.Random.Next(modInitiate.LeaderNames[raceID].FirstNames.Count)]
                    + " " + modInitiate.LeaderNames[raceID].LastNames[modInitiate.Random.Next(modInitiate.LeaderNames[raceID].LastNames.Count)];
                tries++;
                }
            while (tries <= 10000 && LeaderNameInUse(newName));

            this.name = newName;
            }

        /// <summary>
        /// check if anyone has a leader with the same name
        /// </summary>
        /// <param name="leaderName"></param>
        /// <returns></returns>
        private bool LeaderNameInUse(string leaderName)
            {
            // Searches this leader's owner only, including this leader itself.
            foreach (Leader leader in this.Owner.Leaders.Values)
                if (leader.Name == leaderName)
                    return true;

            return false;
            }

        /// <summary>
        /// Adjust a stat level if there is enough experience (partial) acquired
        /// </summary>
        /// <param name="statToIncrease"></param>
        private void IncreaseStat(Sci_Leaders statToIncrease)
            {
            // Needs a whole point of progress and room below the cap; otherwise progress keeps
            // piling up above 1 and converts once the cap rises, one point per call.
            if ((partialStats[(int)statToIncrease] >= 1.0F)
                && (this.MaxStatLevel(statToIncrease) > stats[(int)statToIncrease]))
                {
                stats[(int)statToIncrease]++;
                partialStats[(int)statToIncrease]--;
                }
            }        

        /// <summary>
        /// return skill at assigned job
        /// </summary>
        public float JobSkill
            {
            get
                {
                return SkillAtOtherJob(this.position);
                }
            }

        /// <summary>
        /// returns skill at an arbitrary job, used to only display skill at other jobs
        /// </summary>
        public float SkillAtOtherJob(LeaderPositions position)
            {
            // Two thirds primary stat plus one third secondary, times 0.01 and the owner's
            // Bureaucracy effectiveness: stats 60 and 30 with effectiveness 1 give about 0.5.
            return (
                    stats[(int)ConfigLeaders.Positions[(int)position].PrimaryStat] * 0.66666f +
                    stats[(int)ConfigLeaders.Positions[(int)position].SecondaryStat] * 0.33333f
                    ) * 0.01F * Owner.SciLeaders[Sci_Leaders.Bureaucracy].Effect.Effectiveness;
            }

        public Sci_Leaders PrimaryStat
            {
            get { return ConfigLeaders.Positions[(int)position].PrimaryStat; }
            }

        public Sci_Leaders SecondaryStat
            {
            get { return ConfigLeaders.Positions[(int)position].SecondaryStat; }
            }

        public int StatLevel(Sci_Leaders stat)
            {
            return this.stats[(int)stat];
            }

        public int MaxStatLevel(Sci_Leaders stat)
            {
            // Truncated product of science effectiveness and affinity: 40 times 0.75 caps the stat
            // at 30.
            return (int)(Owner.SciLeaders[stat].Effect.Effectiveness * affinities[(int)stat]);
            }

        public float Affinity(Sci_Leaders affinity)
            {
            return affinities[(int)affinity];
            }

        public void setAffinity(Sci_Leaders affinity, float value)
            {
            affinities[(int)affinity] = value;
            }

        /// <summary>
        /// alllowed to create more leaders for an empire than the normal limit!!!
        /// </summary>
        /// <param name="ownerID">which empire this leader belongs to</param>
        /// <param name="greatLeader">is it a great leader?</param>
        /// <returns>the created leader</returns>
        public static Leader CreateLeader(int ownerID, bool greatLeader)
        {
            //first check if a leader has died and thus left a free gap in the data array
            int gameSlot = -1;
            // Ids are array slots: the first null slot left by Kill is reused, so ids of dead
            // leaders are handed out again.
            for (int i = 0; i < modInitiate.AllLeaders.Length; i++)
            {
                if (modInitiate.AllLeaders[i] == null)
                {
                    gameSlot = i;
                    break;
                }
            }

            //no free gaps found -> resize the array
            if (gameSlot == -1)
            {
                // Grows by one slot only, so the new leader's id equals the old length.
                Array.Resize<Leader>(ref modInitiate.AllLeaders, modInitiate.AllLeaders.Length + 1);
                gameSlot = modInitiate.AllLeaders.Length - 1;
            }

            //create leader and store him            
            Leader leader = new Leader(gameSlot, ownerID, greatLeader);
            modInitiate.AllLeaders[gameSlot] = leader;
            return leader;	
        }

        public void Kill()
            {
            // Clears both registrations so CreateLeader can give the slot to a new leader.
            this.Owner.Leaders.Remove(this.id);
            modInitiate.AllLeaders[this.id] = null;
            }

        public LeaderPosition LeaderPosition
            {
            // Indexes by the enum through ILeaderPositionIndexer.
            get { return ConfigLeaders.Positions[position]; }
            }

        #region Save/Load
        /// <summary>
        /// Rebuilds a saved leader with no random rolls, naming or events; an entry already stored
        /// under this id in the owner's Leaders is removed first so this object replaces it.
        /// </summary>
        public Leader(DataLeader data)
            {
            id = data.ID;
            name = data.Name;
            ownerID = data.Owner;
            age = data.Age;
            position = (LeaderPositions)data.Position;
            stats = data.stats;
            partialStats = data.partialStats;
            affinities = data.affinities;
            targetID = data.targetID;

            if(this.Owner.Leaders.ContainsKey(this.id))
                this.Owner.Leaders.Remove(this.id);
            this.Owner.Leaders.Add(this.id, this);
            }

        /// <summary>
        /// Overwrites state on an existing object but leaves id and owner alone and does not touch
        /// the owner's Leaders.
        /// </summary>
        public void Restore(DataLeader data)
            {
            name = data.Name;
            age = data.Age;
            position = (LeaderPositions)data.Position;
            stats = data.stats;
            partialStats = data.partialStats;
            affinities = data.affinities;
            targetID = data.targetID;
            }

        /// <summary>
        /// Counterpart of the DataLeader constructor and Restore; id, owner and each stored field
        /// map one to one.
        /// </summary>
        public DataLeader StoreLeader()
            {
            DataLeader data = new DataLeader();
            data.ID = this.id;
            data.Name = this.name;
            data.Owner = this.ownerID;
            data.Age = this.age;
            data.Position = (int)this.position;
            data.targetID = this.targetID;
            data.stats = this.stats;
            data.partialStats = this.partialStats;
            data.affinities = this.affinities;
            return data;
            }
        #endregion
        }
    }
