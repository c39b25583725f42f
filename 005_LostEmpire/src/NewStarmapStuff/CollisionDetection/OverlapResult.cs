/*
 * Three-way overlap result that adds Contains to Disjoint and Intersects.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    enum OverlapResult
    {
        Disjoint,
        Intersects,
        Contains,
    }
}
