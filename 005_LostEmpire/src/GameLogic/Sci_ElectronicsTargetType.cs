/*
 * Whom an electronics effect targets: Self, Friendly or Enemy.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_ElectronicsTargetType
    {
        Self,
        Friendly,
        Enemy        
    }

}
