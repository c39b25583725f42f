/*
 * Turns MapOptions and Attitude values into array slots by casting each enum value to its integer.
 */
namespace LostEmpire
{
    using System;

    internal struct MapOptionsIndexer : IIndexer<MapOptions>
    {
        public int Index(MapOptions a) { return (int)a; }
    }
    internal struct IAttitudeIndexer : IIndexer<Attitude>
    {
        public int Index(Attitude a) { return (int)a; }
    }
}
