/*
 * Pairs one of ten priority kinds with a float weight; ExpandingState builds these and inserts
 * each into its heap with PriorityVal as the key.
 */
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;

namespace LostEmpire.AI.Strategies
{
    class Priority
    {
        public enum PriorityNames
        {
            COLONIZATION,
            EXPLORATION,
            DEFENCE,
            ATTACK,
            PATROL,
            INTERCEPT,
            REPAIR,
            PRODUCE,
            ECONOMY,
            TRANSPORT
        }

        private PriorityNames name;
        private float priority = 0f;

        /// <summary>
        /// Both fields stay settable after construction through Name and PriorityVal.
        /// </summary>
        public Priority(PriorityNames name, float priority)
        {
            this.name = name;
            this.priority = priority;
        }

        public PriorityNames Name
        {
            get { return this.name; }
            set { name = value; }
        }
        public float PriorityVal
        {
            get { return this.priority; }
            set { this.priority = value; }
        }      
    }
}
