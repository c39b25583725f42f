/*
 * Draws ships with the DiffuseGlow.fx effect. LoadGraphicsContent with loadAllContent true must
 * run before RenderShips, because it creates the effect and looks up every parameter handle by
 * name. Calls with false only reset the existing effect and pair with
 * UnloadGraphicsContent(false), which calls OnLostDevice. RenderShips sets the shared camera and
 * light values once, then walks the ship list from a start index, looking up mesh data in shipData
 * by ShipMeshID and drawing each ship in its own effect pass. It returns the index where drawing
 * stopped.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace LostEmpire.NewStarmapStuff.Ships
{
    class DiffuseGlowRenderer : AShipRenderer
    {
        #region Variables

        private Effect shipEffect;
        private EffectHandle worldHandle;
        private EffectHandle vpHandle;
        private EffectHandle viewInverseHandle;
        private EffectHandle lightDirectionHandle;
        private EffectHandle lightColorHandle;
        private EffectHandle lightDirectionHandle1;
        private EffectHandle lightColorHandle1;
        private EffectHandle lightDirectionHandle2;
        private EffectHandle lightColorHandle2;
        private EffectHandle ligthAmbientHandle;
        private EffectHandle matSpecularHandle;
        private EffectHandle matShininessHandle;
        private EffectHandle shipTextureHandle;

        #endregion

        #region Public Functions
        public override int RenderShips(Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            shipEffect.SetValue(vpHandle, camera.ViewProjection);
            shipEffect.SetValue(viewInverseHandle, camera.ViewInverse);
            shipEffect.SetValue(lightColorHandle, new Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1));
            shipEffect.SetValue(ligthAmbientHandle, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
            // w is 0, so normalising affects only the direction's x, y and z.
            shipEffect.SetValue(lightDirectionHandle, Vector4.Normalize(new Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0)));
            shipEffect.SetValue(matSpecularHandle, new Vector4(1, 1, 1, 1));
            shipEffect.SetValue(matShininessHandle, 30f);
            // Two extra fill lights with fixed directions and a dim grey colour, independent of
            // the method's arguments.
            shipEffect.SetValue(lightDirectionHandle1, Vector4.Normalize(new Vector4(0.861f, -0.152f, -0.485f, 0)));
            shipEffect.SetValue(lightColorHandle1, new Vector4(0.2f, 0.2f, 0.2f, 0.0f));
            shipEffect.SetValue(lightDirectionHandle2, Vector4.Normalize(new Vector4(0.686f, -0.162f, 0.710f, 0)));
            shipEffect.SetValue(lightColorHandle2, new Vector4(0.2f, 0.2f, 0.2f, 0.0f));

            IShip currentShip;
            // prevID of -1 and a null currentData force a lookup for the first ship drawn.
            int prevID = -1;
            ShipData currentData = null;
            for (int i = currentIndex; i < ships.Count; i++)
            {
                currentShip = ships[i];
                // Consecutive ships with the same mesh ID reuse the already bound data and
                // texture; a lookup happens only when the ID changes.
                if (prevID != currentShip.ShipMeshID || currentData == null)
                {
                    if (!shipData.TryGetValue(currentShip.ShipMeshID, out currentData))
                    {
                        // The return value is the index of the first ship whose mesh ID has no
                        // entry; that ship and every later one are left undrawn.
                        return i;
                    }
                    prevID = currentShip.ShipMeshID;
                    // Only the first texture of the mesh data is bound.
                    shipEffect.SetValue(shipTextureHandle, currentData.Textures[0]);
                }

                shipEffect.SetValue(worldHandle, currentShip.World);
                // The world matrix is set before Begin, and each ship gets its own Begin/End pair,
                // drawing only pass 0 and subset 0.
                shipEffect.Begin( FX.None );
                shipEffect.BeginPass( 0 );
                currentData.Mesh.DrawSubset(0);
                shipEffect.EndPass();
                shipEffect.End();
            }
            // Every ship from currentIndex onward was drawn; if currentIndex is already at or past
            // Count, nothing is drawn.
            return ships.Count;
        }

        /// <summary>
        /// Loads graphic assets for the component
        /// </summary>
        /// <param name="device">The graphics device</param>
        public override void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffuseGlowRenderer - Start");
            // True creates the effect and fetches handles by parameter name; false keeps the
            // existing effect and calls OnResetDevice.
            if (loadAllContent)
            {
                shipEffect = Effect.FromFile(device, @"Content\shaders\DiffuseGlow.fx", null, null, ShaderFlags.None, null);

                worldHandle = shipEffect.GetParameter(null, "world");
                vpHandle = shipEffect.GetParameter(null, "viewProj");
                viewInverseHandle = shipEffect.GetParameter(null, "viewInverse");
                lightDirectionHandle = shipEffect.GetParameter(null, "lightDir");
                lightColorHandle = shipEffect.GetParameter(null, "lightColor");
                lightDirectionHandle1 = shipEffect.GetParameter(null, "lightDir1");
                lightColorHandle1 = shipEffect.GetParameter(null, "lightColor1");
                lightDirectionHandle2 = shipEffect.GetParameter(null, "lightDir2");
                lightColorHandle2 = shipEffect.GetParameter(null, "lightColor2");
                ligthAmbientHandle = shipEffect.GetParameter(null, "lightAmbient");
                matSpecularHandle = shipEffect.GetParameter(null, "materialSpecular");
                matShininessHandle = shipEffect.GetParameter(null, "shininess");
                shipTextureHandle = shipEffect.GetParameter(null, "diffuseTexture");
            }
            else
            {
                this.shipEffect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffuseGlowRenderer - Done");
        }

        /// <summary>
        /// Unloads the graphic assets of this class
        /// </summary>
        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            // A full unload disposes the effect and ignores any exception; otherwise OnLostDevice
            // prepares it for the device reset handled in LoadGraphicsContent.
            if (unloadAllContent)
            {
                try
                {
                    this.shipEffect.Dispose();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                this.shipEffect.OnLostDevice();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Does nothing, so the effect and handles stay null until LoadGraphicsContent(device,
        /// true) runs.
        /// </summary>
        public DiffuseGlowRenderer()
        { }
        #endregion
    }
}
