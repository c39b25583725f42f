/*
 * Holds the state that all mission types share and runs their life cycle: the constructor copies
 * level, reward and turn cap from a template, Accept activates the mission and flags its targets,
 * Update is called each turn to fail or complete it, and both outcomes clear the target flags.
 * Subclasses supply the completion test, the objectives and the placeholder text through the
 * abstract members, which the base uses when it builds the contact and reward messages.
 * CreateGeneralData and InitData save and restore the shared fields, with targets stored as fleet
 * and system indices.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Missions.Templates;
using ExcelLoader;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.LoadSave;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.LoadSave.SerializationHelpers;


namespace LostEmpire.GameLogic.Missions
{
    /// <summary>
    /// Basically an adaptor for a subclass of Mission.  Every mission is a child of this class.
    /// </summary>
    abstract class Mission
    {
        /// <summary>
        /// Taken from the static counter in the constructor, or overwritten from saved data in
        /// InitData.
        /// </summary>
        protected int id;
        /// <summary>
        /// Shared by all missions: each constructed mission takes the current value and increments
        /// it, and DestroyGameData resets it to zero.
        /// </summary>
        protected static int nextId = 0;

        protected QuestGiver questGiver;
        protected Player owner; // the player receiving the mission.

        protected bool hasTurnCap; // if no turncap then this mission ends when the condition for completion is fulfilled.
        protected uint turnCap;    // how many turns do we have until this mission is automatically failed.

        // represents a level of difficulty of the mission, the higher the more difficult.
        protected uint missionLevel;

        // how valuable is the reward for this mission 1 through 15, 15 extremely valuable.
        protected uint rewardLevel; 
        protected MissionTemplate template;
        
        protected string contactMessage; // the greeting message when the player talks to this immortal.

        /// <summary>
        /// Set to the game's turn number in Accept; Update and TurnsLeft count the turn cap from
        /// it.
        /// </summary>
        protected int activationTurn;    // when was this mission activated.

        protected List<MissionObjectiveDisplay> objectives; // list of objectives displayed in the mission interface
        protected List<IMissionTarget> missionTargets;
        protected QuestStatus status;

        /// <summary>
        /// A subclass builds its own data object and calls CreateGeneralData on it to fill the
        /// shared fields.
        /// </summary>
        public abstract MissionData CreateData();
        /// <summary>
        /// Returns false when no mission can be set up; ResearchMission, for example, returns false
        /// when no valid science is found.
        /// </summary>
        public abstract bool InitializeMission();
        
        /// <summary>
        /// Checked by Update each turn, but only while the mission is Active.
        /// </summary>
        public abstract bool Completed();        
        protected abstract void InitializeMissionObjectives();
        /// <summary>
        /// Receives a body piece that begins with '*' and returns the text that replaces it.
        /// </summary>
        protected abstract string SubstituteString(string str);

        /// <summary>
        /// Every mission starts as NeverPresented with empty objective and target lists;
        /// contactMessage holds the raw template text until InitializeContactMessage replaces its
        /// placeholders.
        /// </summary>
        public Mission(Player owner, QuestGiver questGiver, MissionTemplate template)
        {
            this.id = nextId++;
            this.template = template;
            this.contactMessage = template.ContactMessage;
            this.owner = owner;
            this.questGiver = questGiver;
            this.rewardLevel = template.RewardLevel;
            hasTurnCap = template.HasTurnCap;
            turnCap = template.TurnCap;
            this.missionLevel = template.MissionLevel;
            this.status = QuestStatus.NeverPresented;
            this.objectives = new List<MissionObjectiveDisplay>();
            this.missionTargets = new List<IMissionTarget>();
        }

        public void CreateGeneralData(LostEmpire.LoadSave.DataElements.MissionData data)
        {
            data.id = id;
            data.activationTurn = activationTurn;
            data.status = status;
            data.objectives = new SerializableList<MissionObjectiveDisplay>(objectives);

            data.fleetTargetsIndices = new SerializableList<int>();
            data.systemTargetsIndices = new SerializableList<int>();
            // Any target that is not a Fleet is cast to PlanetarySystem, so targets must be one of
            // those two types; each is stored by its Index.
            foreach (IMissionTarget target in missionTargets)
            {
                if (target is Fleet)
                    data.fleetTargetsIndices.Add(((Fleet)target).Index);
                else
                    data.systemTargetsIndices.Add(((PlanetarySystem)target).Index);
            }
        }

        /// <summary>
        /// Resets the id counter so that the ids of a new game start at zero again.
        /// </summary>
        public static void DestroyGameData()
        {
            nextId = 0;
        }

        /// <summary>
        /// Restores the shared fields over a freshly constructed mission; hasTurnCap keeps the
        /// value that the constructor copied from the template.
        /// </summary>
        public virtual void InitData(LostEmpire.LoadSave.DataElements.MissionData data)
        {
            // Create mission starting with the base values.
            this.id = data.id;
            this.status = data.status;
            this.activationTurn = data.activationTurn;
            this.objectives = new List<MissionObjectiveDisplay>(data.objectives);
            turnCap = template.TurnCap;

            // Create the mission targets
            this.missionTargets = new List<IMissionTarget>();
            // Indices are looked up in the game's current fleet and star lists, so those must
            // already be loaded; fleet targets are added before system targets, whatever their
            // order was when saved.
            foreach (int i in data.fleetTargetsIndices)
            {
                this.missionTargets.Add(modInitiate.Fleets[i]);
            }
            foreach (int i in data.systemTargetsIndices)
            {
                this.missionTargets.Add(modInitiate.Stars[i]);
            }            
        }

        public virtual void Accept()
        {
            // Activation also starts the turn-cap count, and each current target is flagged so the
            // rest of the game can tell it belongs to a mission.
            this.status = QuestStatus.Active;
            this.activationTurn = modInitiate.TurnNo;
            foreach (IMissionTarget target in missionTargets)
            {
                target.IsMissionTarget = true;
            }
        }

        protected List<string> ExtractBody(string body)
        {
            // Splits on '|' and drops empty entries; for example, 'Reach |*Level| now' gives
            // 'Reach ', '*Level' and ' now', and the pieces that start with '*' are later handed
            // to SubstituteString.
            return new List<string>(body.Split(new char[]{'|'},StringSplitOptions.RemoveEmptyEntries));
        }

        public virtual void Update()
        {
            if (status == QuestStatus.Active)
            {
                Immortal imm;
                // Any giver other than Enais is treated as Bythos.
                if (questGiver == QuestGiver.Enais)
                    imm = modInitiate.EnaisPlayer;
                else
                    imm = modInitiate.BythosPlayer;

                // Has the mission expired
                if (hasTurnCap && modInitiate.TurnNo > activationTurn + turnCap || imm.Active == PlayerType.Dead)
                {
                    // Reached when a cap is set and the turn is past activationTurn plus turnCap,
                    // or when the giver is dead whether or not there is a cap, because && binds
                    // before ||; for example, activated at turn 10 with cap 5, the mission fails
                    // at turn 16 but not at turn 15.
                    FailMission();
                    // Returning here means a failed mission is not also tested for completion in
                    // the same call.
                    return;
                }

                if (Completed())
                {
                    CompleteMission();
                }
            }
        }

        public List<IMissionTarget> MissionTargets
        {
            get
            {
                return missionTargets;
            }
        }

        #region Mission Operations

        /// <summary>
        /// Both outcomes clear the targets, so a finished mission no longer flags any fleet or
        /// system.
        /// </summary>
        private void CompleteMission()
        {
            this.status = QuestStatus.Completed;
            ClearMissionTargets();
        }

        public void FailMission()
        {
            this.status = QuestStatus.Failed;
            ClearMissionTargets();
        }

        /// <summary>
        /// Removes or returns all current MissionTargets to their previous values.
        /// Used for resetting the game.
        /// </summary>
        public void ClearMissionTargets()
        {
            // Unflags every target and then empties the list, so a later Accept on this mission
            // flags nothing.
            foreach (IMissionTarget target in missionTargets)
            {
                target.IsMissionTarget = false;
            }
            missionTargets.Clear();
        }

        public QuestStatus Status
        {
            get
            {
                return status;
            }
            // Sets any status directly, without touching targets or the activation turn.
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// The mission can be offered only once the player's level has reached missionLevel, and
        /// only while it is NeverPresented, Declined or Failed; Active and Completed missions are
        /// not applicable here.
        /// </summary>
        public virtual bool IsApplicable(uint currentMissionLevel)
        {
            if (currentMissionLevel >= missionLevel)
            {
                // If this mission has not been accepted very recently
                // then allow it to be eligable
                if (status == QuestStatus.NeverPresented || status == QuestStatus.Declined ||
                    status == QuestStatus.Failed)
                    return true;
            }

            return false;
        }
        #endregion

        #region Body Parsing

        protected void InitializeContactMessage()
        {
            // Initialize contact message            
            contactMessage = template.ContactMessage;

            // Starts again from the template text on each call, so repeated calls give the same
            // result; '*' pieces are replaced through SubstituteString and all other pieces are
            // kept as they are.
            List<string> bodyPieces = ExtractBody(contactMessage);
            contactMessage = "";
            foreach (string str in bodyPieces)
            {
                if (str.StartsWith("*"))
                    contactMessage += SubstituteString(str);
                else
                    contactMessage += str;
            }
        }
        #endregion

        public string ContactMessage
        {
            get
            {
                return contactMessage;
            }
        }

        public string ShortDescription
        {
            get
            {
                return template.ShortDescription;
            }
        }

        /// <summary>
        /// The reward message for this mission.  Will substitute reward amounts and resource types.
        /// </summary>
        public string RewardMessage
        {
            get
            {
                // Built anew on every read, so substituted values reflect the subclass's state at
                // that moment.
                string reward = "";
                List<String> bodyPieces = ExtractBody(template.RewardMessage);
                foreach (String s in bodyPieces)
                {
                    if (s.StartsWith("*"))
                        reward += SubstituteString(s);
                    else
                        reward += s;
                }
                return reward;
            }
        }

        public string FailureMessage
        {
            get
            {
                return template.FailureMessage;
            }
        }

        public int ID
        {
            get
            {
                return id;
            }
        }

        public bool HasTimeLimit
        {
            get
            {
                return hasTurnCap;
            }
        }

        /// <summary>
        /// Number of turns left until this mission fails.
        /// </summary>
        public uint TurnsLeft
        {
            get
            {
                // Turn cap minus the turns elapsed since Accept; for example, cap 5, activated at
                // turn 10 and read at turn 12 gives 3.
                return (uint)((long)turnCap - (modInitiate.TurnNo - activationTurn));
            }
        }

        public QuestGiver QuestGiver
        {
            get
            {
                return questGiver;
            }
        }

        public Player Owner
        {
            get
            {
                return owner;
            }
        }

        public uint RewardLevel
        {
            get
            {
                return rewardLevel;
            }
        }

        public uint QuestLevel
        {
            get
            {
                // Reads the level from the template rather than from the copied missionLevel
                // field.
                return template.MissionLevel;
            }
        }

        public List<MissionObjectiveDisplay> Objectives
        {
            get
            {
                // Returns the field's own list, so changes made by callers affect this mission.
                return objectives;
            }
        }
    }
}
