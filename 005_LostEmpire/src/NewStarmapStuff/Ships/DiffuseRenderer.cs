/*
 * Draws ships with a textured effect lit by one caller-supplied light, two fixed dim fill lights,
 * ambient light and a white specular highlight. LoadGraphicsContent with loadAllContent true must
 * run before drawing, as it loads the effect and looks up each parameter handle by name.
 * RenderShips walks the list from a start index and stops at the first ship whose mesh it has no
 * data for. On device loss, UnloadGraphicsContent(false) then LoadGraphicsContent(false) only
 * notify the effect.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff.Ships
{
	class DiffuseRenderer : AShipRenderer
	{
		//Ship Shader
		Effect shipEffect;
		EffectHandle worldHandle;
		EffectHandle vpHandle;
		EffectHandle viewInverseHandle;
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


		public DiffuseRenderer()
		{
		}

		public override int RenderShips(Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
		{
			shipEffect.SetValue(vpHandle, camera.ViewProjection);
			shipEffect.SetValue(viewInverseHandle, camera.ViewInverse);
			shipEffect.SetValue(lightColorHandle, new Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1f));
			shipEffect.SetValue(ligthAmbientHandle, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1f));

			shipEffect.SetValue(lightDirectionHandle, Vector4.Normalize(new Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0f)));

			//Specular
			shipEffect.SetValue(matSpecularHandle, new Vector4(1f, 1f, 1f, 1f));
			shipEffect.SetValue(matShininessHandle, 30f);


			shipEffect.SetValue(lightDirectionHandle1, Vector4.Normalize(new Vector4(0.861f, -0.152f, -0.485f, 0f)));
			shipEffect.SetValue(lightColorHandle1, new Vector4(0.2f, 0.2f, 0.2f, 0f));

			shipEffect.SetValue(lightDirectionHandle2, Vector4.Normalize(new Vector4(0.686f, -0.162f, 0.710f, 0f)));
			shipEffect.SetValue(lightColorHandle2, new Vector4(0.2f, 0.2f, 0.2f, 0f));

			AShipRenderer.ShipData meshData = null;
			int shipType = -1;
			// Texture and mesh are looked up again only when the mesh ID differs from the previous
			// ship, so runs of one mesh share a lookup.
			for (int i = currentIndex; i < ships.Count; ++i)
			{
				IShip ship = ships[i];
				if (shipType != ship.ShipMeshID)
				{
					if (!shipData.TryGetValue(ship.ShipMeshID, out meshData))
					{
						// Returns the first ship this renderer has no mesh for so a caller can go
						// on from there; for IDs 3, 3, 5 with only 3 known and currentIndex 0, two
						// ships are drawn and 2 is returned.
						return i;
					}
					shipType = ship.ShipMeshID;
					shipEffect.SetValue(shipTextureHandle, (BaseTexture)meshData.Textures[0]);
				}
				shipEffect.SetValue(worldHandle, ship.World);

				// Each ship gets its own Begin/End around pass 0 and draws only mesh subset 0 with
				// the first texture.
				shipEffect.Begin(FX.None);
				shipEffect.BeginPass(0);
				meshData.Mesh.DrawSubset(0);
				shipEffect.EndPass();
				shipEffect.End();
			}
			// Reached when every ship from currentIndex on was drawn, including when currentIndex
			// is already at or past the end.
			return ships.Count;
		}

		public override void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffuseRenderer - Start");
			if (loadAllContent)
			{
				shipEffect = Effect.FromFile(device, "Content\\shaders\\Diffuse.fx", null, null, ShaderFlags.None, null);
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
				// Lost Device
				shipEffect.OnResetDevice();
			}
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DiffuseRenderer - Done");
		}

		public override void UnloadGraphicsContent(bool unloadAllContent)
		{
			// A full unload disposes the effect and ignores any exception; a device-loss unload
			// only lets the effect release device resources until LoadGraphicsContent(false)
			// resets it.
			if (unloadAllContent)
			{
				// Unload All
				try { shipEffect.Dispose(); }
				catch (Exception) { }
			}
			else
				// Lost Device
				shipEffect.OnLostDevice();
		}
	}
}
