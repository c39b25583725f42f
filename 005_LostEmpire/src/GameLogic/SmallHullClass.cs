/*
 * Small hull classes: Fighter 0 and Bomber 1.
 */
namespace LostEmpire.GameLogic
{
    enum SmallHullClass
    {
        Fighter,
        Bomber
    }
    
}
