/*
 * Something a mission can target: a position and a settable flag that marks it as a mission
 * target.
 */
using Microsoft.DirectX;

namespace LostEmpire.GameLogic.Missions
{
    interface IMissionTarget
    {
        Vector3 Position { get; set; }
        bool IsMissionTarget { get; set; }
    }
}
