/*
 * A function that computes a float from two influence map location records.
 */
namespace LostEmpire.NewStarmapStuff.InfluenceMaps.Functions
{
    interface IFunction
    {
        float calc(InfluenceMap.LocationRecord p, InfluenceMap.LocationRecord locmap);
    }
}
