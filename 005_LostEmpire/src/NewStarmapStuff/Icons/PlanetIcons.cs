/*
 * Draws the star-map icons for visible planetary systems. For each system it adds up to two quads
 * of four vertices to a shared 2000-vertex array: a system-type icon and an owner, artifact or
 * fuel-station icon. CheckBatchFull draws and empties the array each time it fills. Render draws
 * whatever is left at the end and then sets the device states back.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.Icons
{
    class PlanetIcons : IconRenderer
    {
        protected TextureUVInfo[] systemTypeCoords;
        private IconVertex[] verts = new IconVertex[2000];

        public PlanetIcons(ICamera camera)
            : base(camera)
        {
            // One slot per mapped SystemTypes value, indexed by the enum value cast to int.
            systemTypeCoords = new TextureUVInfo[9];

            systemTypeCoords[(int)SystemTypes.Outpost] = iconTextCoords.IconInfos["icon_outpostplanet"];
            systemTypeCoords[(int)SystemTypes.Capital] = iconTextCoords.IconInfos["icon_capitolplanet"];
            systemTypeCoords[(int)SystemTypes.SecondCapital] = iconTextCoords.IconInfos["icon_secondcapitolplanet"];
            systemTypeCoords[(int)SystemTypes.Aggriculture] = iconTextCoords.IconInfos["icon_farmingplanet"];
            systemTypeCoords[(int)SystemTypes.Mining] = iconTextCoords.IconInfos["icon_miningplanet"];
            systemTypeCoords[(int)SystemTypes.Fortress] = iconTextCoords.IconInfos["icon_fortressplanet"];
            systemTypeCoords[(int)SystemTypes.Metropolis] = iconTextCoords.IconInfos["icon_metropolisplanet"];
            systemTypeCoords[(int)SystemTypes.Trade] = iconTextCoords.IconInfos["icon_tradeplanet"];
            systemTypeCoords[(int)SystemTypes.Construction] = iconTextCoords.IconInfos["icon_shipyardplanet"];
        }


        public void Render(Device device, List<PlanetarySystem> visibleSystems)
        {
            SetRenderStates(device);

            // Icon scale shrinks as the camera rises. M42 of the inverse view matrix is the
            // camera's Y. The factor 1.2 - Y/7500 is clamped to [0.30, 1]. At Y=1500 the scale is
            // 0.0009. At Y=6000 it is 0.00036. At Y=9000 the factor is clamped to 0.30, giving
            // 0.00027.
            effect.SetValue(scaleModifier, 0.0009f * Math.Max(0.30f, Math.Min(1f, 1.2f - camera.ViewInverse.M42 / 7500f)));

            Colour iconColor = new Colour(255, 255, 255, 255);
            Colour playerColor = iconColor;

            int i = 0;


            foreach (PlanetarySystem system in visibleSystems)
            {
                playerColor = iconColor;
                // The type icon is shown only for colonized systems that the current player has
                // scanned.
                if (system.IsColonized && system.Scanned[modInitiate.CurrentPlayerID])
                {
                    TextureUVInfo texUv = systemTypeCoords[(int)system.SystemType];
                    playerColor = Colour.White;
                    // Corner offsets passed to IconVertex: a 24-wide quad spanning 21 to 45 on the
                    // negated Z axis.
                    float X1 = 0, Y1 = 0, X2 = -12, X3 = 12, Z1 = 21, Z2 = 45;
                    float x = system.X;
                    float y = system.Y;

                    // The four corners go in order start/start, end/start, end/end, start/end, so
                    // the UVs wind around the quad.
                    verts[i++] = new IconVertex(x, 0, y, texUv.uStart, texUv.vStart, X1, Y1, X2, -Z1, playerColor);
                    verts[i++] = new IconVertex(x, 0, y, texUv.uEnd, texUv.vStart, X1, Y1, X3, -Z1, playerColor);
                    verts[i++] = new IconVertex(x, 0, y, texUv.uEnd, texUv.vEnd, X1, Y1, X3, -Z2, playerColor);
                    verts[i++] = new IconVertex(x, 0, y, texUv.uStart, texUv.vEnd, X1, Y1, X2, -Z2, playerColor);
                    // The check runs after each whole quad. Because 2000 is a multiple of 4, a
                    // quad is never split across batches.
                    i = CheckBatchFull(device, verts, i);

                }
                playerColor = Colour.White;
                TextureUVInfo texUvOwner;
                float x1p, y1p, x2p, x3p, z1p, z2p;
                // A story system gets the artifact icon even when it has no owner. This branch is
                // tested before the ownership check.
                if (system.storyID > -1)
                {
                    texUvOwner = artifact;
                    x1p = 0;
                    y1p = 0;
                    x2p = -10;
                    x3p = 10;
                    z1p = 23;
                    z2p = 43;
                }
                else if (system.Owner == null)
                {
                    // Unowned, non-story systems skip the owner quad. A type quad already added
                    // for them stays in the batch.
                    continue;
                }
                else if (system.IsFuelStation)
                {
                    
                    // Fuel-station icons are chosen by the owner's colour, shields by the owner's
                    // index.
                    texUvOwner = fuelIcons[(int)system.Owner.Color];
                    x1p = 0;
                    y1p = -7;
                    x2p = -7;
                    x3p = 7;
                    z1p = 16;
                    z2p = 30;
                }
                else
                {
                    texUvOwner = shieldCoords[system.Owner.Index];
                    x1p = 0;
                    y1p = 0;
                    x2p = -15;
                    x3p = 15;
                    z1p = 37;
                    z2p = 67;
                    // Only the shield takes a tint from its UV info; the other owner icons stay
                    // white.
                    playerColor = texUvOwner.colour;

                }
                verts[i++] = new IconVertex(system.X, 0, system.Y, texUvOwner.uStart, texUvOwner.vStart, x1p, y1p, x2p, -z1p, playerColor);
                verts[i++] = new IconVertex(system.X, 0, system.Y, texUvOwner.uEnd, texUvOwner.vStart, x1p, y1p, x3p, -z1p, playerColor);
                verts[i++] = new IconVertex(system.X, 0, system.Y, texUvOwner.uEnd, texUvOwner.vEnd, x1p, y1p, x3p, -z2p, playerColor);
                verts[i++] = new IconVertex(system.X, 0, system.Y, texUvOwner.uStart, texUvOwner.vEnd, x1p, y1p, x2p, -z2p, playerColor);
                i = CheckBatchFull(device, verts, i);
            }
                       
            // Draws the partial last batch.
            if (i > 0)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(0);
                effect.BeginPass(0);
                // Each quad is two triangles, so i/2. Three quads give i=12 and 6 triangles.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, i, 0, i / 2);
                effect.EndPass();
                effect.End();
            }

            // Leaves the device with counter-clockwise culling, alpha test and blending off, and
            // depth buffering on for later drawing.
            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.AlphaBlendEnable = false;

            device.RenderState.ZBufferEnable = true;
        }

        private int CheckBatchFull(Device device, IconVertex[] verts, int i)
        {
            // A full array holds 500 quads, or 1000 triangles. Resetting i to 0 makes the caller
            // refill from the start.
            if (i == 2000)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(0);
                effect.BeginPass(0);
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 2000, 0, 1000);
                effect.EndPass();
                effect.End();
                i = 0;
            }
            return i;
        }
    }
}
