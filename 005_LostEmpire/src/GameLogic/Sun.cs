using Microsoft.DirectX;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// The star at the centre of a planetary system, as the star map draws it.
    /// </summary>
    class Sun
    {
        private Vector3 position;
        private float size;
        private int sunType;

        public Sun(Vector3 position, float size, int sunType)
        {
            this.position = position;
            this.size = size;
            this.sunType = sunType;
        }

        public Vector3 Position
        {
            get { return position; }
        }
    }
}
