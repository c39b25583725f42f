/*
 * Two-way intersection result: Disjoint or Intersects, with no containment case.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    enum IntersecResult
    {
        Disjoint,
        Intersects,
    }
}
