/*
 * Holds one AI goal: a command type, a priority, an optional target unit, an upgrade budget and an
 * active flag. Two constructors take the target object and derive targetType from it, 0 for a
 * PlanetarySystem and 1 for anything else; the third rebuilds a goal from saved indices. StoreGoal
 * writes the saved form, so the target index and targettype it emits must match the lookups that
 * the loading constructor performs.
 */
using System;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave.DataElements;

using Microsoft.DirectX;

namespace LostEmpire.AI.Goals
{
    class Goal : IGoal 
    {
        private TacticalAI.Commands types;
        public int targetType;
        private float priority;
        private IBaseUnit target;
        private bool active;

        private int upgradeBudget;
        private string name = "";

        /// <summary>
        /// A null target fails the is-test and gets targetType 1; the budget starts at 0.
        /// </summary>
        public Goal(IBaseUnit target, float priority, TacticalAI.Commands type) {
            this.target = target;
            if(target is PlanetarySystem)
                this.targetType = 0;
            else
                this.targetType = 1;
            this.priority = priority;
            this.types = type;
            this.upgradeBudget = 0;
        }
        public Goal(int targetType, int target, float priority, TacticalAI.Commands type, int budget)
        {
            // targetType is copied into the field as it was passed.
            this.targetType = targetType;
            // 0 indexes modInitiate.Stars by target, -1 means no target, and any other value looks
            // target up as a fleet id in modInitiate.Fleets.
            if (targetType == 0)
                this.target = modInitiate.Stars[target];
            else if (targetType == -1)
                this.target = null;
            else
            {
                Fleet f;
                // An id not found leaves the target null rather than throwing.
                if(!modInitiate.Fleets.TryGetValue(target, out f))
                    this.target = null;
                else
                    this.target = f;
            }
            if (this.target == null) {
                Console.WriteLine("test");
            }

            this.priority = priority;
            this.types = type;
            this.upgradeBudget = budget;
        }
        public Goal(IBaseUnit target, float priority, TacticalAI.Commands type, int budget)
        {
            this.target = target;
            if (target is PlanetarySystem)
                this.targetType = 0;
            else
                this.targetType = 1;
            this.priority = priority;

            this.types = type;
            this.upgradeBudget = budget;
        }

        #region Properties
        public TacticalAI.Commands Type
        {
            get { return types; }
            set { types = value; }
        }
        public int TargetType
        {
            get { return targetType; }
            set { targetType = value; }
        }
        public float Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public IBaseUnit Target
        {
            get {return target;} 
            set {target = value;}
        }
        public bool Active
        {
            get { return active; }
            set { active = value;}
        }

        public int UpgradingBudget
        {
            get { return upgradeBudget; }
            set { upgradeBudget = value; }
        }
        #endregion

        #region LoadSave

        public GoalData StoreGoal()
        {
            GoalData gd = new GoalData();

            // With a target, its Index and kind are saved along with priority, command type and
            // budget.
            if (target != null)
            {
                gd.target = target.Index;
                if (target is PlanetarySystem)
                    gd.targettype = 0;
                else
                    gd.targettype = 1;

                gd.priority = priority;
                gd.type = (int)this.Type;
                gd.upgradeBudget = upgradeBudget;
            }
            else
            {
                // Without a target only the command type and the -1 marker are written; priority
                // and budget are not.
                gd.type = (int)this.Type;
                gd.targettype = -1;
            }
            
            return gd;
        }

        #endregion
    }
}
