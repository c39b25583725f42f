/*
 * Settable state of an AI goal: priority, name, target unit and its type, active flag and
 * upgrading budget.
 */
namespace LostEmpire.AI.Goals
{
    interface IGoal
    {
        float Priority { get; set; }
        string Name { get; set; }
        IBaseUnit Target { get; set; }
        int TargetType { get; set; }
        bool Active { get; set; }
        int UpgradingBudget { get; set; }
    }
}
