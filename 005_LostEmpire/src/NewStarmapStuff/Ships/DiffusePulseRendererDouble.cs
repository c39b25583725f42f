/*
 * Draws ships with a shader effect loaded from DiffusePulsating.fx, drawing each ship twice: mesh
 * subset 0 with the "diffuse" technique, then subset 1 with the "pulsating" technique.
 * LoadGraphicsContent must run first, since it creates the effect and looks up every parameter and
 * technique handle that Update and RenderShips write through. Update feeds the effect a wrapped
 * time value. RenderShips sets the camera and lighting once, then walks the ship list and rebinds
 * textures only when the mesh ID changes. A device reset is handled by calling OnLostDevice in
 * UnloadGraphicsContent and OnResetDevice in LoadGraphicsContent.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff.Ships
{
    class DiffusePulseRendererDouble : AShipRenderer
    {
        Effect shipEffect;

        EffectHandle worldHandle;
        EffectHandle vpHandle;

        EffectHandle lightDirectionHandle;
        EffectHandle lightColorHandle;

        EffectHandle lightDirectionHandle1;
        EffectHandle lightColorHandle1;

        EffectHandle lightDirectionHandle2;
        EffectHandle lightColorHandle2;

        EffectHandle ligthAmbientHandle;

        EffectHandle matSpecularHandle;
        EffectHandle matShininessHandle;

        EffectHandle shipTextureHandle;
        EffectHandle pulseBaseTextureHandle;

        EffectHandle noiseTexture1Handle;
        EffectHandle noiseTexture2Handle;

        EffectHandle noiseScale; //changes in waves scale

        EffectHandle sparkle;

        EffectHandle timeHandle;

        EffectHandle materialHandle;

        EffectHandle diffuseTech;
        EffectHandle transparentTech;


        /// <summary>
        /// Both materials are opaque white, and both go to the same materialDiffuse parameter, one
        /// before each of the two draws.
        /// </summary>
        Vector4 diffuseMaterial = new Vector4(1f, 1f, 1f, 1.0f);
        Vector4 transparentMaterial = new Vector4(1, 1, 1, 1);

        public DiffusePulseRendererDouble() { }

        public void Update(GameTime gameTime)
        {
            // Time is doubled, then wrapped into 0 up to 20 for non-negative totals; a total of 13
            // gives 26 % 20 = 6, so the value repeats every 10 units of game time.
            shipEffect.SetValue(timeHandle, gameTime.TotalTime * 2 % 20);
        }

        public override int RenderShips(Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            ShipData sd = null;

            // Camera, light, specular and noise values are set once per call; effect parameters
            // keep their values, so they hold for every ship drawn in the loop.
            shipEffect.SetValue(vpHandle, camera.ViewProjection);

            shipEffect.SetValue(lightColorHandle, new Vector4(1.0f, 1.0f, 1.0f, 1.0f));
            shipEffect.SetValue(ligthAmbientHandle, new Vector4(0.2f, 0.2f, 0.2f, 1.0f));
            // The w = 0 keeps this a pure direction; (-0.5, -0.5, 0) normalizes to about (-0.707,
            // -0.707, 0).
            shipEffect.SetValue(lightDirectionHandle, Vector4.Normalize(new Vector4(-0.5f, -0.5f, 0.0f, 0)));

            shipEffect.SetValue(matSpecularHandle, new Vector4(1.0f, 1.0f, 1.0f, 1.0f));
            shipEffect.SetValue(matShininessHandle, 30f);

            shipEffect.SetValue(lightDirectionHandle1, Vector4.Normalize(new Vector4(0.861f, -0.152f, -0.485f, 0)));
            shipEffect.SetValue(lightColorHandle1, new Vector4(0.2f, 0.2f, 0.2f, 0.0f));

            shipEffect.SetValue(lightDirectionHandle2, Vector4.Normalize(new Vector4(0.686f, -0.162f, 0.710f, 0)));
            shipEffect.SetValue(lightColorHandle2, new Vector4(0.2f, 0.2f, 0.2f, 0.0f));

            shipEffect.SetValue(noiseScale, 10f);

            // Starting at -1 forces the first ship to look up its mesh data. After that, a lookup
            // happens only when the mesh ID differs from the previous ship's, so a list sorted by
            // mesh ID binds each texture pair once per run.
            int lastMeshID = -1;

            for (int i = currentIndex; i < ships.Count; i++)
            {
                IShip s = ships[i];

                if (lastMeshID != s.ShipMeshID)
                {
                    // Stops at the first ship whose mesh ID has no entry and returns its index,
                    // leaving that ship and the rest undrawn; if every ship is found, ships.Count
                    // is returned.
                    if (!shipData.TryGetValue(s.ShipMeshID, out sd))
                        return i;
                    lastMeshID = s.ShipMeshID;
                    // Textures[0] feeds diffuseTexture and Textures[1] feeds pulseBaseTexture, so
                    // each entry needs at least two textures.
                    shipEffect.SetValue(shipTextureHandle, sd.Textures[0]);
                    shipEffect.SetValue(pulseBaseTextureHandle, sd.Textures[1]);
                }

                //opaque stuff
                shipEffect.SetValue(materialHandle, diffuseMaterial);
                // Set once per ship; the value stays in effect for the transparent draw below as
                // well.
                shipEffect.SetValue(worldHandle, s.World);
                shipEffect.Technique = diffuseTech;
                shipEffect.Begin(0);
                shipEffect.BeginPass(0);
                sd.Mesh.DrawSubset(0);
                shipEffect.EndPass();
                shipEffect.End();

                //transparent stuff
                shipEffect.SetValue(materialHandle, transparentMaterial);
                shipEffect.Technique = transparentTech;
                shipEffect.Begin(0);
                shipEffect.BeginPass(0);
                sd.Mesh.DrawSubset(1);
                shipEffect.EndPass();
                shipEffect.End();
            }

            return ships.Count;
        }

        public override void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffusePulseRenderer - Start");

            if (loadAllContent)
            {
                // On a full load the effect is compiled from the Content\shaders folder under the
                // application's startup path, and each handle is looked up by the name declared in
                // that file.
                shipEffect = Effect.FromFile(device, System.Windows.Forms.Application.StartupPath + @"\Content\shaders\DiffusePulsating.fx", (Include)null, null, ShaderFlags.None, null);

                worldHandle = shipEffect.GetParameter(null, "world");
                vpHandle = shipEffect.GetParameter(null, "viewProj");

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
                pulseBaseTextureHandle = shipEffect.GetParameter(null, "pulseBaseTexture");
                noiseTexture1Handle = shipEffect.GetParameter(null, "noiseTexture1");
                noiseTexture2Handle = shipEffect.GetParameter(null, "noiseTexture2");

                noiseScale = shipEffect.GetParameter(null, "noiseScale");

                sparkle = shipEffect.GetParameter(null, "sparkle");

                timeHandle = shipEffect.GetParameter(null, "time");

                materialHandle = shipEffect.GetParameter(null, "materialDiffuse");

                diffuseTech = shipEffect.GetTechnique("diffuse");
                transparentTech = shipEffect.GetTechnique("pulsating");


                // The noise textures are bound only on a full load and stay in the effect across
                // frames.
                shipEffect.SetValue(noiseTexture1Handle, modBattleVars.dxResources.GetTexture(ResourceGroup.Effects, "boubleNoisefdgg.dds"));
                shipEffect.SetValue(noiseTexture2Handle, modBattleVars.dxResources.GetTexture(ResourceGroup.Effects, "boubleNoisefdgg2.dds"));


            }
            else
            {
                // Without loadAllContent the existing effect is only restored after a device
                // reset, matching OnLostDevice in UnloadGraphicsContent; no handle is looked up
                // again.
                shipEffect.OnResetDevice();
            }

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffusePulseRenderer - Done");
        }


        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                try
                {
                    // Exceptions from disposal are swallowed, so a full unload never throws from
                    // here.
                    shipEffect.Dispose();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                shipEffect.OnLostDevice();
            }
        }
    }
}
