/*
 * One target slot of an Electronic, holding the ship it aims at and raising TargetChanged whenever
 * a different ship is set.
 */
namespace LostEmpire.Battleview
{
    class ElectronicTarget
    {
        /// <summary>
        /// Shared counter for all instances. Each new slot takes the current value as its ID, so
        /// IDs start at 100000 and count up.
        /// </summary>
        static int idCount = 100000;


        public delegate void TargetEvent(ElectronicTarget target, BattleShip oldTarget, BattleShip newTarget);
        public event TargetEvent TargetChanged;

        Electronic electronic;
        BattleShip target;
        BattleShip lastTarget;

        float zRotate;

        int id;

        public Electronic Electronic
        {
            get { return electronic; }
        }
        public BattleShip Target
        {
            get { return target; }
            set 
            { 
                // lastTarget is updated even when the same ship is set again. The event fires only
                // when the value actually changes, including changes to or from null.
                lastTarget = target;
                target = value;
                if(target != lastTarget && TargetChanged != null)
                    TargetChanged(this, lastTarget, target); 
            }
        }

        public ElectronicTarget(Electronic electronic)
        {
            this.electronic = electronic;
            this.target = null;
            this.lastTarget = null;
            this.TargetChanged = null;
            this.zRotate = 0;
            id = ElectronicTarget.idCount;
            ElectronicTarget.idCount++;
        }

        public float ZRotate
        {
            get { return zRotate; }
            set { zRotate = value; }
        }
        public int ID
        {
            get { return id; }
        }
    }
}
