/*
 * Electronics sciences: twelve members from NeuralNetworkTargeting 0 to EMPRay 11, implicitly
 * numbered in declaration order.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_Electronics
    {
        NeuralNetworkTargeting,
        ECM,
        DeepSpaceScanner,
        CommunicationsScanner,
        TargetingScrambler,
        SensorBoosters,
        WeaponScrambler,
        GravityWell,
        IntertialBooster,
        PrecisionBoosters,
        PrecisionInhibitor,
        EMPRay
    }

}
