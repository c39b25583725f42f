/*
 * Pairs a planet index with a ring type in a small mutable record; the constructor sets both and
 * the properties read or replace them.
 */
namespace LostEmpire.NewStarmapStuff
{
    class PlanetRing
    {
        private int planetIndex;
        private int ringType;

        #region Properties
        public int PlanetIndex
        {
            get { return planetIndex; }
            set { planetIndex = value; }
        }

        public int RingType
        {
            get { return ringType; }
            set { ringType = value; }
        }
        #endregion

        public PlanetRing(int planetIndex, int ringType)
        {
            this.planetIndex = planetIndex;
            this.ringType = ringType;
        }
    }
}
