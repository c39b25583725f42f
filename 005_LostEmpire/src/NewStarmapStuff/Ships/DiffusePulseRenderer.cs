/*
 * Draws ships with a lighting effect that combines one scene light passed in by the caller, two
 * fixed dim fill lights and specular highlights. Update feeds the effect a time value that wraps
 * every 20 units. RenderShips sets the per-call parameters once and then walks the list from
 * currentIndex. It rebinds the diffuse texture only when the mesh ID changes, and it draws subset
 * 0 of each mesh. It stops at the first ship whose mesh ID has no shipData entry and returns that
 * index, or returns ships.Count when every ship was drawn. LoadGraphicsContent must run first,
 * because Update and RenderShips both use the effect it creates.
 */
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using System.Windows.Forms;

namespace LostEmpire.NewStarmapStuff.Ships
{
  /// <summary>
  /// Like the space controls ship renderer
  /// but it rotates a pulsating texture that has a normal texture combined with a noise texture
  /// </summary>
  class DiffusePulseRenderer : AShipRenderer
  {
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
    private EffectHandle pulseBaseTextureHandle;
    private EffectHandle noiseTexture1Handle;
    private EffectHandle noiseTexture2Handle;
    private EffectHandle noiseScale;
    private EffectHandle sparkle;
    private EffectHandle timeHandle;
    private EffectHandle materialHandle;
    /// <summary>
    /// Opaque white diffuse material, sent before every ship is drawn.
    /// </summary>
    private Vector4 diffuseMaterial = new Vector4(1f, 1f, 1f, 1f);
    private Vector4 transparentMaterial = new Vector4(1f, 1f, 1f, 1f);


    public DiffusePulseRenderer()
      : base()
    {
    }

    public void Update(GameTime gameTime)
    {
      // Doubles the time and wraps it into [0, 20). For example, a total time of 12.5 becomes 25
      // and then 5.
      this.shipEffect.SetValue(timeHandle, (float)(gameTime.TotalTime * 2f) % 20f);
    }

    public override int RenderShips(Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
    {
      this.shipEffect.SetValue(vpHandle, camera.ViewProjection);
      this.shipEffect.SetValue(viewInverseHandle, camera.ViewInverse);
      this.shipEffect.SetValue(lightColorHandle, new Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1f));
      this.shipEffect.SetValue(ligthAmbientHandle, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1f));
      // A w of 0 makes the normalisation act only on the direction.
      this.shipEffect.SetValue(lightDirectionHandle, Vector4.Normalize(new Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0f)));
      this.shipEffect.SetValue(matSpecularHandle, new Vector4(1f, 1f, 1f, 1f));
      this.shipEffect.SetValue(matShininessHandle, 30.0f);
      // Two fixed fill-light directions, each with a 0.2 grey colour, independent of the
      // arguments.
      this.shipEffect.SetValue(lightDirectionHandle1, Vector4.Normalize(new Vector4(0.861f, -0.152f, -0.485f, 0f)));
      this.shipEffect.SetValue(lightColorHandle1, new Vector4(0.2f, 0.2f, 0.2f, 0f));
      this.shipEffect.SetValue(lightDirectionHandle2, Vector4.Normalize(new Vector4(0.686f, -0.162f, 0.71f, 0f)));
      this.shipEffect.SetValue(lightColorHandle2, new Vector4(0.2f, 0.2f, 0.2f, 0f));
      this.shipEffect.SetValue(noiseScale, (float)5);


      ShipData data = null;
      // The texture is rebound only when a ship's mesh ID differs from the previous ship's. Ships
      // grouped by mesh ID therefore bind each texture once.
      int currentMeshID = -1;

      for (int i = currentIndex; i < ships.Count; i++)
      {
        IShip ship = ships[i];
        if (currentMeshID != ship.ShipMeshID)
        {
          if (!shipData.TryGetValue(ship.ShipMeshID, out data))
          {
            // Returns without drawing this ship or any later ship in the list.
            return i;
          }
          currentMeshID = ship.ShipMeshID;
          this.shipEffect.SetValue(shipTextureHandle, data.Textures[0]);
        }


        // The material and world matrix are set per ship. Each ship gets its own Begin/End pair
        // with a single pass.
        this.shipEffect.SetValue(materialHandle, diffuseMaterial);
        this.shipEffect.SetValue(worldHandle, ship.World);
        this.shipEffect.Begin(0);
        this.shipEffect.BeginPass(0);
        data.Mesh.DrawSubset(0);
        this.shipEffect.EndPass();
        this.shipEffect.End();
      }
      return ships.Count;
    }

    public override void LoadGraphicsContent(Device device, bool loadAllContent)
    {
      GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffusePulseRenderer - Start");

      // A full load compiles the effect, fetches every parameter handle by name and binds the two
      // noise textures. A reset only calls OnResetDevice.
      if (loadAllContent)
      {
        this.shipEffect = Effect.FromFile(device, "Content\\shaders\\DiffusePulsating.fx", null, null, ShaderFlags.None, null);
        this.worldHandle = this.shipEffect.GetParameter(null, "world");
        this.vpHandle = this.shipEffect.GetParameter(null, "viewProj");
        this.viewInverseHandle = this.shipEffect.GetParameter(null, "viewInverse");
        this.lightDirectionHandle = this.shipEffect.GetParameter(null, "lightDir");
        this.lightColorHandle = this.shipEffect.GetParameter(null, "lightColor");
        this.lightDirectionHandle1 = this.shipEffect.GetParameter(null, "lightDir1");
        this.lightColorHandle1 = this.shipEffect.GetParameter(null, "lightColor1");
        this.lightDirectionHandle2 = this.shipEffect.GetParameter(null, "lightDir2");
        this.lightColorHandle2 = this.shipEffect.GetParameter(null, "lightColor2");
        this.ligthAmbientHandle = this.shipEffect.GetParameter(null, "lightAmbient");
        this.matSpecularHandle = this.shipEffect.GetParameter(null, "materialSpecular");
        this.matShininessHandle = this.shipEffect.GetParameter(null, "shininess");
        this.shipTextureHandle = this.shipEffect.GetParameter(null, "diffuseTexture");
        this.pulseBaseTextureHandle = this.shipEffect.GetParameter(null, "pulseBaseTexture");
        this.noiseTexture1Handle = this.shipEffect.GetParameter(null, "noiseTexture1");
        this.noiseTexture2Handle = this.shipEffect.GetParameter(null, "noiseTexture2");
        this.noiseScale = this.shipEffect.GetParameter(null, "noiseScale");
        this.sparkle = this.shipEffect.GetParameter(null, "sparkle");
        this.timeHandle = this.shipEffect.GetParameter(null, "time");
        this.materialHandle = this.shipEffect.GetParameter(null, "materialDiffuse");
        this.shipEffect.SetValue(noiseTexture1Handle, modBattleVars.dxResources.GetTexture(ResourceGroup.Effects, "boubleNoisefdgg.dds"));
        this.shipEffect.SetValue(noiseTexture2Handle, modBattleVars.dxResources.GetTexture(ResourceGroup.Effects, "boubleNoisefdgg2.dds"));
      }
      else
      {
        this.shipEffect.OnResetDevice();
      }

      GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffusePulseRenderer - Done");
    }

    public override void UnloadGraphicsContent(bool unloadAllContent)
    {
      // The effect is the only device resource this class owns. A full unload disposes it and
      // ignores any exception. A device loss calls OnLostDevice, which pairs with the
      // OnResetDevice call in LoadGraphicsContent.
      if (unloadAllContent)
      {
        try
        {
          this.shipEffect.Dispose();
        }
        catch (System.Exception) { }
      }
      else
      {
        this.shipEffect.OnLostDevice();
      }
    }
  }
}
