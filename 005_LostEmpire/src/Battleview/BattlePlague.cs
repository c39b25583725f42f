namespace LostEmpire.Battleview
{
    /// <summary>
    /// A plague carried onto a ship by a hit from a player with plague containers. Its strength
    /// is the whole damage it does, spread evenly over its lifetime in frames, past the shields.
    /// </summary>
    class BattlePlague
    {
        private int framesLeft;
        private float damagePerFrame;

        public BattlePlague(int lifeTime, float strength)
        {
            framesLeft = lifeTime;
            damagePerFrame = lifeTime > 0 ? strength / lifeTime : 0;
        }

        public bool Finished
        {
            get { return framesLeft <= 0; }
        }

        /// <summary>
        /// Returns this frame's damage; a finished plague does none.
        /// </summary>
        public float Update()
        {
            if (framesLeft <= 0)
            {
                return 0;
            }
            framesLeft--;
            return damagePerFrame;
        }
    }
}
