/*
 * Bonus kinds, including influence variants; None is last, so default(BonusType) is Positive.
 */
namespace LostEmpire.GameLogic
{
    enum BonusType
    {
        Positive,
        Negative,
        InfluenceDipAll,
        InfluenceDipSingle,
        InfluenceSpy,
        None
    }
}
