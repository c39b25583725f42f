/*
 * Lists cheats: three view-everything reveals and five resource or point boosts.
 */
namespace LostEmpire
{
    enum Cheat { ViewAllShips, ViewAllSystem, ViewAllRanges, FoodIncomeBoost, MineralIncomeBoost, CreditIncomeBoost, SciencePointBoost, InfluenceBoost }
}
