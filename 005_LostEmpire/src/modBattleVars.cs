/*
 * Static Direct3D device, framework and resources shared by battle code; each is null until
 * assigned.
 */
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;

namespace LostEmpire
{
    static class modBattleVars
    {
        public static Device Device;
        public static Framework framework;
        public static DXResources dxResources;
    }
}
