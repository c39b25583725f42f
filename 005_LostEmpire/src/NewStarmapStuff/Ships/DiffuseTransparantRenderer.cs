/*
 * Draws ships with the DiffuseTransparent effect, lit by a caller-supplied directional light, an
 * ambient term and two fixed dim fill lights. RenderShips walks the list from currentIndex, and
 * each ship is drawn as mesh subset 0 with the opaque "diffuse" technique and then subset 1 with
 * the blended "transparent" technique. Mesh data comes from the inherited shipData table by
 * ShipMeshID. When a ship's mesh is missing, the method stops and returns that position, so the
 * caller can continue from there. LoadGraphicsContent(true) must run before RenderShips, and the
 * Load/Unload pairs with false handle device loss and reset.
 */
namespace LostEmpire.NewStarmapStuff.Ships
{
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class DiffuseTransparantRenderer : AShipRenderer
    {
        private Microsoft.DirectX.Direct3D.Effect shipEffect;
        /// <summary>
        /// Both materials are plain white and are sent again before each ship's draw, since the two
        /// techniques share one materialDiffuse parameter.
        /// </summary>
        private Microsoft.DirectX.Vector4 transparentMaterial = new Microsoft.DirectX.Vector4(1f, 1f, 1f, 1f);
        private Microsoft.DirectX.Vector4 diffuseMaterial = new Microsoft.DirectX.Vector4(1f, 1f, 1f, 1f);
        private Microsoft.DirectX.Direct3D.EffectHandle worldHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle vpHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle lightDirectionHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle lightColorHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle lightDirectionHandle1;
        private Microsoft.DirectX.Direct3D.EffectHandle lightColorHandle1;
        private Microsoft.DirectX.Direct3D.EffectHandle lightDirectionHandle2;
        private Microsoft.DirectX.Direct3D.EffectHandle lightColorHandle2;
        private Microsoft.DirectX.Direct3D.EffectHandle ligthAmbientHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle shipTextureHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle matSpecularHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle matShininessHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle materialHandle;
        private Microsoft.DirectX.Direct3D.EffectHandle diffuseTech;
        private Microsoft.DirectX.Direct3D.EffectHandle transparentTech;

        /// <summary>
        /// Returns ships.Count when every ship from currentIndex onward was drawn, or the index of
        /// the first ship whose mesh is not in shipData; ships before that index have already been
        /// drawn.
        /// </summary>
        public override int RenderShips(Microsoft.DirectX.Direct3D.Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            this.shipEffect.SetValue(this.vpHandle, camera.ViewProjection);
            this.shipEffect.SetValue(this.lightColorHandle, new Microsoft.DirectX.Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1f));
            this.shipEffect.SetValue(this.ligthAmbientHandle, new Microsoft.DirectX.Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1f));
            // With w = 0, normalizing only rescales the direction to unit length.
            this.shipEffect.SetValue(this.lightDirectionHandle, Microsoft.DirectX.Vector4.Normalize(new Microsoft.DirectX.Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0f)));
            this.shipEffect.SetValue(this.matSpecularHandle, new Microsoft.DirectX.Vector4(1f, 1f, 1f, 1f));
            this.shipEffect.SetValue(this.matShininessHandle, 30f);
            // Two fixed fill lights at 0.2 grey with set directions, the same for every call.
            this.shipEffect.SetValue(this.lightDirectionHandle1, Microsoft.DirectX.Vector4.Normalize(new Microsoft.DirectX.Vector4(0.861f, -0.152f, -0.485f, 0f)));
            this.shipEffect.SetValue(this.lightColorHandle1, new Microsoft.DirectX.Vector4(0.2f, 0.2f, 0.2f, 0f));
            this.shipEffect.SetValue(this.lightDirectionHandle2, Microsoft.DirectX.Vector4.Normalize(new Microsoft.DirectX.Vector4(0.686f, -0.162f, 0.71f, 0f)));
            this.shipEffect.SetValue(this.lightColorHandle2, new Microsoft.DirectX.Vector4(0.2f, 0.2f, 0.2f, 0f));
            AShipRenderer.ShipData shipData = null;
            // Starting at -1 forces a lookup for the first ship. After that, the lookup and
            // texture change happen only when the mesh ID changes, so runs of ships sharing a mesh
            // reuse the texture.
            int shipMeshID = -1;
            for (int i = currentIndex; i < ships.Count; i++)
            {
                IShip ship = ships[i];
                if (shipMeshID != ship.ShipMeshID)
                {
                    if (!this.shipData.TryGetValue(ship.ShipMeshID, out shipData))
                    {
                        return i;
                    }
                    shipMeshID = ship.ShipMeshID;
                    // Only the mesh's first texture is bound, for both subsets.
                    this.shipEffect.SetValue(this.shipTextureHandle, shipData.Textures[0]);
                }
                this.shipEffect.SetValue(this.materialHandle, this.diffuseMaterial);
                this.shipEffect.SetValue(this.worldHandle, ship.World);
                this.shipEffect.Technique = this.diffuseTech;
                this.shipEffect.Begin(FX.None);
                this.shipEffect.BeginPass(0);
                shipData.Mesh.DrawSubset(0);
                this.shipEffect.EndPass();
                this.shipEffect.End();
                this.shipEffect.SetValue(this.materialHandle, this.transparentMaterial);
                this.shipEffect.Technique = this.transparentTech;
                // Blending is turned on, but the source and destination factors are not set here,
                // so whatever the device already holds applies.
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.AlphaBlendOperation = BlendOperation.Add;
                this.shipEffect.Begin(FX.None);
                this.shipEffect.BeginPass(0);
                // Culling clockwise faces draws the far side of the transparent subset first, then
                // culling counter-clockwise draws the near side over it, so the inner surface
                // blends beneath the outer one.
                device.RenderState.CullMode = Cull.Clockwise;
                shipData.Mesh.DrawSubset(1);
                device.RenderState.CullMode = Cull.CounterClockwise;
                shipData.Mesh.DrawSubset(1);
                this.shipEffect.EndPass();
                this.shipEffect.End();
                // Blending is switched off so the next ship's opaque subset draws unblended; the
                // cull mode stays counter-clockwise.
                device.RenderState.AlphaBlendEnable = false;
            }
            return ships.Count;
        }

        /// <summary>
        /// With loadAllContent true, the effect is created and its parameter and technique handles
        /// are looked up. With false, the existing effect is only reset after a device reset.
        /// </summary>
        public override void LoadGraphicsContent(Microsoft.DirectX.Direct3D.Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffuseTransparentRenderer - Start");
            if (loadAllContent)
            {
                this.shipEffect = Microsoft.DirectX.Direct3D.Effect.FromFile(device, @"Content\shaders\DiffuseTransparent.fx", null, null, ShaderFlags.None, null);
                this.worldHandle = this.shipEffect.GetParameter(null, "world");
                this.vpHandle = this.shipEffect.GetParameter(null, "viewProj");
                this.lightDirectionHandle = this.shipEffect.GetParameter(null, "lightDir");
                this.lightColorHandle = this.shipEffect.GetParameter(null, "lightColor");
                this.lightDirectionHandle1 = this.shipEffect.GetParameter(null, "lightDir1");
                this.lightColorHandle1 = this.shipEffect.GetParameter(null, "lightColor1");
                this.lightDirectionHandle2 = this.shipEffect.GetParameter(null, "lightDir2");
                this.lightColorHandle2 = this.shipEffect.GetParameter(null, "lightColor2");
                this.ligthAmbientHandle = this.shipEffect.GetParameter(null, "lightAmbient");
                this.matSpecularHandle = this.shipEffect.GetParameter(null, "materialSpecular");
                this.ligthAmbientHandle = this.shipEffect.GetParameter(null, "lightAmbient");
                this.shipTextureHandle = this.shipEffect.GetParameter(null, "diffuseTexture");
                this.matShininessHandle = this.shipEffect.GetParameter(null, "shininess");
                this.materialHandle = this.shipEffect.GetParameter(null, "materialDiffuse");
                this.diffuseTech = this.shipEffect.GetTechnique("diffuse");
                this.transparentTech = this.shipEffect.GetTechnique("transparent");
            }
            else
            {
                this.shipEffect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffuseTransparentRenderer - Done");
        }

        /// <summary>
        /// With true, the effect is released and any exception from that is swallowed. With false,
        /// it only prepares for a lost device, to be restored by LoadGraphicsContent(false).
        /// </summary>
        public override void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                try
                {
                    this.shipEffect.Dispose();
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            }
            this.shipEffect.OnLostDevice();
        }
    }
}
