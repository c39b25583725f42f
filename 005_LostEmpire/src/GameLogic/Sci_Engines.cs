/*
 * Engine sciences: seven members from FissionEngine 0 to SingularityDrives 6.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_Engines
    {
        FissionEngine,
        IonDrives,
        FusionEngine,
        DilithiumEngine,
        DuridiumEngine,
        AntimatterDrive,
        SingularityDrives,
    }
}
