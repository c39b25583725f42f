/*
 * Redeclares Data with type SD and a setter, which hides IScience.Data.
 */
namespace LostEmpire.GameLogic.Science
{
    interface IScienceSpecific<SD> : IScience where SD:ScienceDescription
    {
        SD Data { get; set;}
    }
}
