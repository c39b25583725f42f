/*
 * Draws ships with a plasma shader that layers two noise textures over each hull's diffuse texture
 * and animates them with a time value. LoadGraphicsContent must run first with loadAllContent
 * true: it compiles the effect, looks up every parameter handle by name and binds the two noise
 * textures once. Each frame, Update advances the time parameter, and RenderShips sets camera and
 * lighting values and then draws consecutive ships from the given index until it meets a mesh ID
 * it has no entry for. UnloadGraphicsContent and the reload path pair OnLostDevice with
 * OnResetDevice across a device reset.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff.Ships
{
    class DiffusePlasmaRenderer : AShipRenderer
    {
        #region variables
        /// <summary>
        /// Null until LoadGraphicsContent runs with loadAllContent true, and every other member
        /// dereferences it.
        /// </summary>
        private Effect shipEffect;
        /// <summary>
        /// Handles are resolved only on a full load; the reset path reuses them with the same
        /// effect object.
        /// </summary>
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
        private EffectHandle noiseTexture1Handle;
        private EffectHandle noiseTexture2Handle;
        private EffectHandle noiseScaleHandle;
        private EffectHandle timeHandle;
        private EffectHandle materialHandle;

        private Vector4 diffuseMaterial = new Vector4(1, 1, 1, 1);
        private Vector4 transparentMaterial = new Vector4(1f, 1f, 1, 1);
        #endregion


        public DiffusePlasmaRenderer()
        {
        }

        /// <summary>
        /// Time is divided by 7 and wrapped modulo 2, so the shader's time value repeats every 14
        /// units of total time.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            this.shipEffect.SetValue(timeHandle, (gameTime.TotalTime /7) % 2);
        }

        /// <summary>
        /// Returns the index of the first ship whose mesh ID is not registered here, or ships.Count
        /// once it reaches the end, so the caller can hand the rest of the list to another
        /// renderer. A ship's render option is not checked, so any following ship whose mesh is
        /// registered here is drawn with this effect.
        /// </summary>
        public override int RenderShips(Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            this.shipEffect.SetValue(vpHandle, camera.ViewProjection);
            this.shipEffect.SetValue(viewInverseHandle, camera.ViewInverse);
            this.shipEffect.SetValue(lightColorHandle, new Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1));
            this.shipEffect.SetValue(ligthAmbientHandle, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
            // With w set to 0 the value is a direction, and normalizing gives the shader a unit
            // vector whatever length the caller passed.
            this.shipEffect.SetValue(lightDirectionHandle, Vector4.Normalize(new Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0)));
            this.shipEffect.SetValue(matSpecularHandle, new Vector4(1, 1, 1, 1f));
            this.shipEffect.SetValue(matShininessHandle, 30f);
            // Two fixed dim grey fill lights (0.2 per channel) are added on top of the caller's
            // main light.
            this.shipEffect.SetValue(lightDirectionHandle1, Vector4.Normalize(new Vector4(0.861f, -0.152f, -0.485f, 0)));
            this.shipEffect.SetValue(lightColorHandle1, new Vector4(0.2f, 0.2f, 0.2f, 0));
            this.shipEffect.SetValue(lightDirectionHandle2, Vector4.Normalize(new Vector4(0.686f, -0.162f, 0.71f, 0)));
            this.shipEffect.SetValue(lightColorHandle2, new Vector4(0.2f, 0.2f, 0.2f, 0));

            AShipRenderer.ShipData shipData = null;
            // -1 forces a lookup on the first ship; after that, the lookup and texture bind happen
            // only when the mesh ID changes, so ships sorted by mesh ID cost fewer of them.
            int lastID = -1;
            for (int i = currentIndex; i < ships.Count; i++)
            {
                IShip ship = ships[i];
                if (lastID != ship.ShipMeshID)
                {
                    if (!this.shipData.TryGetValue(ship.ShipMeshID, out shipData))
                    {
                        // Returning here, before shipData is used, lets the manager route this
                        // ship elsewhere.
                        return i;
                    }
                    lastID = ship.ShipMeshID;
                    this.shipEffect.SetValue(shipTextureHandle, shipData.Textures[0]);
                }

                this.shipEffect.SetValue(materialHandle, this.diffuseMaterial);
                this.shipEffect.SetValue(worldHandle, ship.World);
                // The world matrix and material are set before Begin, so each ship's own draw uses
                // them.
                this.shipEffect.Begin(0);
                this.shipEffect.BeginPass(0);
                shipData.Mesh.DrawSubset(0);
                this.shipEffect.EndPass();
                this.shipEffect.End();
            }
            return ships.Count;
        }


        public override void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffusePlasmaRenderer - Start");
            if (loadAllContent)
            {
                // The path is relative to the working directory.
                shipEffect = Effect.FromFile(device, "Content\\shaders\\DiffusePlasma.fx", null, null, new ShaderFlags(), null);
                this.worldHandle = this.shipEffect.GetParameter(null, "world");
                vpHandle = this.shipEffect.GetParameter(null, "viewProj");
                viewInverseHandle = this.shipEffect.GetParameter(null, "viewInverse");
                lightDirectionHandle = this.shipEffect.GetParameter(null, "lightDir");
                lightColorHandle = this.shipEffect.GetParameter(null, "lightColor");
                lightDirectionHandle1 = this.shipEffect.GetParameter(null, "lightDir1");
                lightColorHandle1 = this.shipEffect.GetParameter(null, "lightColor1");
                lightDirectionHandle2 = this.shipEffect.GetParameter(null, "lightDir2");
                lightColorHandle2 = this.shipEffect.GetParameter(null, "lightColor2");
                ligthAmbientHandle = this.shipEffect.GetParameter(null, "lightAmbient");
                matSpecularHandle = this.shipEffect.GetParameter(null, "materialSpecular");
                matShininessHandle = this.shipEffect.GetParameter(null, "shininess");
                shipTextureHandle = this.shipEffect.GetParameter(null, "diffuseTexture");
                noiseTexture1Handle = this.shipEffect.GetParameter(null, "noiseTexture1");
                noiseTexture2Handle = this.shipEffect.GetParameter(null, "noiseTexture2");
                timeHandle = this.shipEffect.GetParameter(null, "time");
                noiseScaleHandle = shipEffect.GetParameter(null, "noiseScale");
                materialHandle = this.shipEffect.GetParameter(null, "materialDiffuse");
                // The noise textures are bound once on load rather than per frame and stay in the
                // effect until it is disposed.
                this.shipEffect.SetValue(noiseTexture1Handle, modBattleVars.dxResources.GetTexture(ResourceGroup.Effects, "Plasma1.dds"));
                this.shipEffect.SetValue(noiseTexture2Handle, modBattleVars.dxResources.GetTexture(ResourceGroup.Effects, "Plasma2.dds"));

            }
            else
            {
                // Restores the existing effect after a device reset; this needs an earlier full
                // load.
                shipEffect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffusePlasmaRender - Done");
        }

        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                try
                {
                    // Any exception from Dispose is swallowed so unloading goes on.
                    shipEffect.Dispose();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Releases device-dependent resources before a reset; the effect object and its
                // handles are kept for OnResetDevice.
                shipEffect.OnLostDevice();
            }
        }

    }
}
