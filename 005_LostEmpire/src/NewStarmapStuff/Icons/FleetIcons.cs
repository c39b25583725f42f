/*
 * Draws starmap icons for the given fleets as camera-scaled textured quads built on the CPU and
 * sent in batches of up to 2000 vertices. A first pass writes one shield quad per fleet, and a
 * second writes its race wing plus optional orbit and at-war markers. Each quad is four vertices
 * that share the fleet's world X and Z at height 0 and differ only in texture coordinates and
 * offsets. CheckBatchFull draws and empties the array whenever it fills, and Render draws whatever
 * is left, then sets cull, alpha and depth states.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using Microsoft.Xna.Framework;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.Icons
{
    class FleetIcons : IconRenderer
    {
        /// <summary>
        /// Scratch vertex array reused every frame, 2000 vertices or 500 quads per draw call; each
        /// quad adds 4 and 2000 is a multiple of 4, so the counter lands exactly on 2000, which
        /// CheckBatchFull tests for.
        /// </summary>
        IconRenderer.IconVertex[] verts = new IconRenderer.IconVertex[2000];

        public FleetIcons(ICamera camera)
            : base(camera)
        { }

        public void Render(Device device, List<Fleet> visibleFleets)
        {
            SetRenderStates(device);
            // Scale is 0.0009 times (1.2 - ViewInverse.M42 / 7500) clamped to 0.5..1; at M42 =
            // 1500 that is 1.0, giving 0.0009, and at 6000 it is 0.4, clamped to 0.5, giving
            // 0.00045.
            effect.SetValue(scaleModifier, 0.0009f * Math.Max(0.5f, Math.Min(1f, 1.2f - camera.ViewInverse.M42 / 7500)));

            int i = 0;

            TextureUVInfo shieldCoords;
            float left, bottom, back, top, front, size, posX, posZ;

            // base icons....
            foreach (Fleet flt in visibleFleets)
            {
                // Shield art is picked per player through Owner.Index, while the wing below is
                // picked by race.
                shieldCoords = IconRenderer.shieldCoords[flt.Owner.Index];
                left = 0;
                bottom = -12;
                back = -10;
                top = 10;
                front = 10;
                size = 30;
                posX = flt.World.M41;
                posZ = flt.World.M43;

                verts[i++] = new IconVertex(posX, 0, posZ, shieldCoords.uStart, shieldCoords.vStart, left, bottom, back, -front, shieldCoords.colour);
                verts[i++] = new IconVertex(posX, 0, posZ, shieldCoords.uEnd, shieldCoords.vStart, left, bottom, top, -front, shieldCoords.colour);
                verts[i++] = new IconVertex(posX, 0, posZ, shieldCoords.uEnd, shieldCoords.vEnd, left, bottom, top, -size, shieldCoords.colour);
                verts[i++] = new IconVertex(posX, 0, posZ, shieldCoords.uStart, shieldCoords.vEnd, left, bottom, back, -size, shieldCoords.colour);

                i = CheckBatchFull(device, verts, i);
            }

            // racial wing icons
            TextureUVInfo racialCoords;

            // A separate loop, so every shield is written to the array before any wing.
            foreach (Fleet flt in visibleFleets)
            {
                racialCoords = IconRenderer.wingCoords[(int)flt.Owner.Race];
                left = 0;
                bottom = -12;
                back = -28 + 0;
                top = 17 + 10;
                front = 13.75f + 0.0f;
                posX = flt.World.M41;
                posZ = flt.World.M43;


                verts[i++] = new IconVertex(posX, 0, posZ, racialCoords.uStart, racialCoords.vStart, left, bottom, back, 0, racialCoords.colour);
                verts[i++] = new IconVertex(posX, 0, posZ, racialCoords.uEnd, racialCoords.vStart, left, bottom, top, 0, racialCoords.colour);
                verts[i++] = new IconVertex(posX, 0, posZ, racialCoords.uEnd, racialCoords.vEnd, left, bottom, top, -front, racialCoords.colour);
                verts[i++] = new IconVertex(posX, 0, posZ, racialCoords.uStart, racialCoords.vEnd, left, bottom, back, -front, racialCoords.colour);

                i = CheckBatchFull(device, verts, i);

                // Orbit icon
                if (flt.InOrbit)
                {
                    // Orbit and war markers are both offset by the owning race's fltStatusXoff and
                    // drawn with white vertex colour.
                    TextureUVInfo vertexes = iconOrbit;
                    left = 0;
                    bottom = -10;
                    back = 11 + raceStatBar[(int)flt.Owner.Race].fltStatusXoff;
                    top = 1 + 20 + raceStatBar[(int)flt.Owner.Race].fltStatusXoff;
                    front = 13;
                    size = 24 + 0.5f;
                    posX = flt.World.M41;
                    posZ = flt.World.M43;

                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uStart, vertexes.vStart, left, bottom, back, -front, Colour.White);
                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uEnd, vertexes.vStart, left, bottom, top, -front, Colour.White);
                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uEnd, vertexes.vEnd, left, bottom, top, -size, Colour.White);
                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uStart, vertexes.vEnd, left, bottom, back, -size, Colour.White);

                    i = CheckBatchFull(device, verts, i);
                }

                // At war icon
                if (modInitiate.CurrentPlayer.IsAtWar(flt.Owner))
                {
                    // Uses the orbit marker's back and top values, with front and size each 10
                    // larger.
                    TextureUVInfo vertexes = iconWar;
                    left = 0;
                    bottom = -10;
                    back = 11 + raceStatBar[(int)flt.Owner.Race].fltStatusXoff;
                    top = 1 + 20 + raceStatBar[(int)flt.Owner.Race].fltStatusXoff;
                    front = 13 + 10;
                    size = 24 + 0.5f + 10;
                    posX = flt.World.M41;
                    posZ = flt.World.M43;

                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uStart, vertexes.vStart, left, bottom, back, -front, Colour.White);
                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uEnd, vertexes.vStart, left, bottom, top, -front, Colour.White);
                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uEnd, vertexes.vEnd, left, bottom, top, -size, Colour.White);
                    verts[i++] = new IconVertex(posX, 0, posZ, vertexes.uStart, vertexes.vEnd, left, bottom, back, -size, Colour.White);

                    i = CheckBatchFull(device, verts, i);
                }
            }

            // Draws the remainder as two triangles per quad; 3 fleets with no markers give 6
            // quads, i = 24 vertices and 12 triangles.
            if (i > 0)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);

                effect.Begin(0);
                effect.BeginPass(0);
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, i, 0, i / 2);
                effect.EndPass();
                effect.End();
            }

            // Leaves the device with counter-clockwise culling, depth testing on and alpha off for
            // whatever draws next.
            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferEnable = true;
        }

        /// <summary>
        /// Flushes a full batch as 1000 triangles and returns 0; otherwise returns i unchanged, so
        /// the caller keeps writing at the same index.
        /// </summary>
        private int CheckBatchFull(Device device, IconVertex[] verts, int i)
        {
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
