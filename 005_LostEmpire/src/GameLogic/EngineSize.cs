/*
 * Engine size classes; None is 0, so default(EngineSize) is None.
 */
namespace LostEmpire.GameLogic
{
    enum EngineSize
    {
        None,
        Small,
        Medium,
        Large,
        Gigantic
    }
}
