/*
 * Builds one shared instance of each ship behavior, keyed by its Behavior value, so a ship's
 * behavior logic can be looked up by type.
 */
using System.Collections.Generic;

namespace LostEmpire.Battleview.Behaviors
{
    class BehaviorManager
    {
        /// <summary>
        /// Holds one instance per key, so ships with the same behavior share an object. Looking up
        /// a key not added in the constructor throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Behavior, ShipBehavior> behaviors;

        public BehaviorManager()
        {
            behaviors = new Dictionary<Behavior, ShipBehavior>();
            behaviors.Add(Behavior.Hunter, new Hunter());
            behaviors.Add(Behavior.Unarmed, new UnArmed());
            behaviors.Add(Behavior.Wolf, new Wolf());
            behaviors.Add(Behavior.EWDefensive, new EWDefensive());
            behaviors.Add(Behavior.EWForward, new EWForward());
            behaviors.Add(Behavior.Guardian, new Guardian());
            behaviors.Add(Behavior.Sniper, new Sniper());
            behaviors.Add(Behavior.Surgeon, new Surgeon());
            behaviors.Add(Behavior.Starbase, new Starbase());
            behaviors.Add(Behavior.Fighter, new Fighter());
            behaviors.Add(Behavior.Bomber, new Bomber());
        }

        public Dictionary<Behavior, ShipBehavior> Behaviors
        {
            get { return behaviors; }
        }

    }
}
