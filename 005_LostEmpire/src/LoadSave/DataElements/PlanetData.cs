/*
 * Serializable record of a planet's integer type and size, set through the two-argument
 * constructor or directly on the public fields.
 */
using System;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class PlanetData
    {
        public int Type;
        public int Size;

        public PlanetData() { }

        public PlanetData(int type, int size) {
            Type = type;
            Size = size;
        }
    }
}
