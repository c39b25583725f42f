/*
 * A source of ship renderers, looked up either from a hull design or from a hull class and a race.
 */
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff.Ships
{
    interface IRenderBank
    {
        AShipRenderer GetShipRenderer(HullDesign hulldesign);
        AShipRenderer GetShipRenderer(HullClasses hullClass, Race race);
    }
}
