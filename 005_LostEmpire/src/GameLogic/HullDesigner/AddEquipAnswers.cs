/*
 * Outcomes of adding equipment in the hull designer, as returned by ISlot.SetEquipmentAmount.
 */
namespace LostEmpire.GameLogic.HullDesigner
{
    public enum AddEquipAnswers
    {
        NoFreeSlots,
        maxAmountReached,
        ok,
        okCappedToMinimum,
        okCappedToMax,
        error,
        allreadyHasEngine,
        hullSizeLevelLowerThanMinimumHull
    }
}
