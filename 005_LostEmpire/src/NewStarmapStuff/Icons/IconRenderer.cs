/*
 * Abstract base for drawing icons in batches of quads. The static InitializeIcons must run first:
 * it loads the icon atlas and fills shared lookup tables of shield, wing, fuel and stat-bar
 * coordinates, tint colours and per-race stat-bar settings. LoadGraphicsContent(true) then creates
 * the effect, texture, vertex declaration and quad index buffer, and SetRenderStates binds them
 * with the camera matrices before a draw. On a lost device, UnloadGraphicsConent(false) and
 * LoadGraphicsContent(false) keep the effect and rebuild only the vertex buffer.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;
using LostEmpire;

namespace LostEmpire.NewStarmapStuff.Icons {
	abstract class IconRenderer {

		/// <summary>
		/// Quads per batch: the vertex buffer holds 500 × 4 = 2000 vertices and the index buffer
		/// 500 × 6 = 3000 indices, so the highest index, 1999, fits in a short.
		/// </summary>
		protected const int BATCHSIZE = 500;

        protected const float SHIELDWIDTH = 0.0625f;
        protected const float SHIELDHEIGHT = 0.5f;

        #region icon definitions
        /// <summary>
        /// Parsed from the .tai file; IconInfos looks up each atlas region by its string key.
        /// </summary>
        protected static AtlasTextureCoordinates iconTextCoords;
		/// <summary>
		/// Forty slots: 0–9 hold player shields, 10–37 the shared minor-race shield tinted per
		/// slot, and 38–39 the enais and bythos shields.
		/// </summary>
		public static TextureUVInfo[] shieldCoords;
        protected static TextureUVInfo[] wingCoords;
		protected static TextureUVInfo[] fuelIcons;
		protected static TextureUVInfo[] statBars;
        protected static TextureUVInfo artifact;


        protected static TextureUVInfo iconWar;
        protected static TextureUVInfo iconOrbit;


        protected static Colour[] statsSystemColour;
        protected static Colour[] statsArmyColour;
        protected static Colour[] statsFleetColour;
        public static Colour[] minorRaceColours;

        protected static RaceStatBarInfo[] raceStatBar;
        #endregion
        protected Effect effect;
		protected EffectHandle viewHandle;
		protected EffectHandle projectionHandle;
		protected EffectHandle textureHandle;
        protected EffectHandle scaleModifier;

		protected Texture texture;

		protected ICamera camera;

		protected VertexDeclaration vDecl;
		protected VertexBuffer vBuffer;
		protected IndexBuffer iBuffer;

		public IconRenderer(ICamera camera) {
			this.camera = camera;
		}

        /// <summary>
        /// Must run before any table is read. minorRaceColours is built before the first loop
        /// because that loop indexes it.
        /// </summary>
        public static void InitializeIcons() {
            iconTextCoords = new AtlasTextureCoordinates(@"Content\Icons\iconssheet.tai");
            shieldCoords = new TextureUVInfo[40];
            InitializeMinoRaceColours();
            shieldCoords[0] = iconTextCoords.IconInfos["playershield0"];
            shieldCoords[1] = iconTextCoords.IconInfos["playershield1"];
            shieldCoords[2] = iconTextCoords.IconInfos["playershield2"];
            shieldCoords[3] = iconTextCoords.IconInfos["playershield3"];
            shieldCoords[4] = iconTextCoords.IconInfos["playershield4"];
            shieldCoords[5] = iconTextCoords.IconInfos["playershield5"];
            shieldCoords[6] = iconTextCoords.IconInfos["playershield6"];
            shieldCoords[7] = iconTextCoords.IconInfos["playershield7"];
            shieldCoords[8] = iconTextCoords.IconInfos["playershield8"];
            shieldCoords[9] = iconTextCoords.IconInfos["playershield9"];
            // Slots 10–37 all take the "minorrace" entry and assign it the colour at the same
            // index of minorRaceColours.
            for (int i = 10; i < 38 ; i++) {
                shieldCoords[i] = iconTextCoords.IconInfos["minorrace"];
                shieldCoords[i].colour = minorRaceColours[i];
            }
            shieldCoords[38] = iconTextCoords.IconInfos["enais_shield"];
            shieldCoords[39] = iconTextCoords.IconInfos["bythos_shield"];

            // Sized like shieldCoords (40). Only slots 0–5, 8–9 and 10–37 are filled, so 6, 7, 38
            // and 39 read as null.
            wingCoords = new TextureUVInfo[shieldCoords.Length];
            wingCoords[0] = iconTextCoords.IconInfos["human_fleetwings"];
            wingCoords[1] = iconTextCoords.IconInfos["triton_fleetwings"];
            wingCoords[2] = iconTextCoords.IconInfos["horde_fleetwings"];
            wingCoords[3] = iconTextCoords.IconInfos["megalanian_fleetwings"];
            wingCoords[4] = iconTextCoords.IconInfos["crystalspirits_fleetwings"];
            wingCoords[5] = iconTextCoords.IconInfos["alkiths_fleetwings"];
            for (int i = 10; i < 38; i++)
            {
                wingCoords[i] = iconTextCoords.IconInfos["minorrace-fleetwings"];
                wingCoords[i].colour = minorRaceColours[i];
            }
			// Enais and bythos wings go in slots 8 and 9, whereas their shields sit at 38 and 39.
			wingCoords[8] = iconTextCoords.IconInfos["enais_fleetwing"];
			wingCoords[9] = iconTextCoords.IconInfos["bythos_fleetwing"];
			
			// Keys are "fuel_" plus the lower-cased PlayerColors name of each value from 0 to 10,
			// so the enum needs a name the atlas knows for all eleven values.
			fuelIcons = new TextureUVInfo[11];
            for (int i = 0; i < fuelIcons.Length; i++)
                fuelIcons[i] = iconTextCoords.IconInfos["fuel_" + ((PlayerColors)i).ToString().ToLower()];
            
            // Keys meter_1 to meter_5 go into slots 0–4, the same range GetStatBarIndex returns.
            statBars = new TextureUVInfo[5];
            for (int i = 1; i < 6; i++)
                statBars[i - 1] = iconTextCoords.IconInfos["meter_" + i];

            iconWar = iconTextCoords.IconInfos["icon_war"];
            iconOrbit = iconTextCoords.IconInfos["icon_orbit"];
            artifact = iconTextCoords.IconInfos["artifact"];

            // Slots 6, 7, 38 and 39 stay null, so reading them gives a null entry.
            raceStatBar = new RaceStatBarInfo[shieldCoords.Length];
            raceStatBar[0] = new RaceStatBarInfo(0, 0, -2);
            raceStatBar[1] = new RaceStatBarInfo(6, 3, -1);
            raceStatBar[2] = new RaceStatBarInfo(6, 3, -1);
            raceStatBar[3] = new RaceStatBarInfo(6, 3, -1);
            raceStatBar[4] = new RaceStatBarInfo(2, 1, -4);
            raceStatBar[5] = new RaceStatBarInfo(0, 0, -3);
            for (int i = 10; i < 38; i++)
            {
                raceStatBar[i] =  new RaceStatBarInfo(0, 0, -3);
            }
            raceStatBar[8] = new RaceStatBarInfo(0, 0, 0);
            raceStatBar[9] = new RaceStatBarInfo(0, 0, 0);

            // Five-step tint ramps meant to be indexed like statBars. The army and fleet ramps
            // hold identical values.
            statsSystemColour = new Colour[5];
            statsSystemColour[0] = new Colour(255, 255, 255); // white
            statsSystemColour[1] = new Colour(210, 255, 210); // faded green
            statsSystemColour[2] = new Colour(150, 255, 150); // faded green
            statsSystemColour[3] = new Colour(100, 255, 100); // faded green
            statsSystemColour[4] = new Colour(25, 255, 25); // faded green

            statsArmyColour = new Colour[5];
            statsArmyColour[0] = new Colour(179, 209, 201);
            statsArmyColour[1] = new Colour(161, 174, 189);
            statsArmyColour[2] = new Colour(132, 128, 173);
            statsArmyColour[3] = new Colour(91, 75, 152);
            statsArmyColour[4] = new Colour(52, 35, 137);

            statsFleetColour = new Colour[5];
            statsFleetColour[0] = new Colour(179, 209, 201);
            statsFleetColour[1] = new Colour(161, 174, 189);
            statsFleetColour[2] = new Colour(132, 128, 173);
            statsFleetColour[3] = new Colour(91, 75, 152);
            statsFleetColour[4] = new Colour(52, 35, 137);
        }

        /// <summary>
        /// Needs LoadGraphicsContent to have created the effect, handles and buffers. It turns off
        /// culling and depth testing and blends with source alpha over inverse source alpha, so
        /// icons draw in submission order. scaleModifier is not set here.
        /// </summary>
        public virtual void SetRenderStates(Device device) {
            // set up the Camera for Rendering
			effect.SetValue(viewHandle, camera.View);
			effect.SetValue(projectionHandle, camera.Projection);

			effect.SetValue(textureHandle, texture);

            device.RenderState.CullMode = Cull.None;
			device.RenderState.ZBufferEnable = false;
			device.RenderState.AlphaBlendEnable = true;

			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			device.RenderState.SourceBlend = Blend.SourceAlpha;

			device.SetStreamSource(0, vBuffer, 0);
			device.Indices = iBuffer;
            
            device.VertexDeclaration = vDecl;
		}

		/// <summary>
		/// Forty bytes per vertex: position (12), atlas UV (8), a Vector4 of offset and size (16)
		/// sent as the second texture coordinate, and a four-byte colour. The Elements offsets 0,
		/// 12, 20 and 36 follow this field order, so reordering fields breaks the declaration.
		/// </summary>
		protected struct IconVertex {
			private Vector3 position;
			private Vector2 texCoords;
            private Vector4 offset;
            private Colour color;

            public static readonly VertexElement[] Elements = new VertexElement[] 
            { 
                new VertexElement((short)0, (short)0, DeclarationType.Float3, 
                    DeclarationMethod.Default, DeclarationUsage.Position, (byte)0), 
                new VertexElement((short)0, (short)12, DeclarationType.Float2,
                    DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, (byte)0),
                    new VertexElement((short)0, (short)20, DeclarationType.Float4,
                    DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, (byte)1),
                    new VertexElement((short)0, (short)36, DeclarationType.Color,
                    DeclarationMethod.Default, DeclarationUsage.Color, (byte)0),
                    
                VertexElement.VertexDeclarationEnd

            };

			/// <summary>
			/// 12 + 8 + 16 + 4 = 40 bytes.
			/// </summary>
			public const int StrideSize =   12 + sizeof(float) * 2 + sizeof(float) * 4 + sizeof(int);

            /// <summary>
            /// These flags describe position, diffuse colour and one texture set only. The extra
            /// Vector4 reaches the shader through vDecl, which SetRenderStates binds.
            /// </summary>
            public const VertexFormats Format =
               VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1;

			public IconVertex(float x, float y, float z, float u, float v, float offX, float offY, float sizeX, float sizeY, Colour color) {
				position = new Vector3(x, y, z);
				texCoords = new Vector2(u, v);
                offset = new Vector4(offX, offY, sizeX, sizeY);
                this.color = color;
			}

            public IconVertex(float x, float y, float z, Vector2 texCoord, float offX, float offY, float sizeX, float sizeY, Colour color)
            {
                position = new Vector3(x, y, z);
                this.texCoords = texCoord;
                offset = new Vector4(offX, offY, sizeX, sizeY);
                this.color = color;
            }
		}

		/// <summary>
		/// Takes currentStat as a fraction of MaxKnownStat, times 4, truncates and clamps to 0–4.
		/// For max 10 and current 6: 0.6 × 4 = 2.4, so 2. Any current at or above max gives 4, and
		/// a negative current gives 0.
		/// </summary>
		public static int GetStatBarIndex(int MaxKnownStat, int currentStat) {
			return Math.Max(0, Math.Min(4, (int)(((float)currentStat / MaxKnownStat) * 4.0f)));
		}

		/// <summary>
		/// Quad n uses vertices 4n to 4n+3 and gets triangles (v, v+1, v+2) and (v, v+2, v+3). The
		/// second quad, for example, gets 4, 5, 6, 4, 6, 7. The buffer is in the managed pool and
		/// survives a device reset, so it is built only on a full load.
		/// </summary>
		private void BuildIndexBuffer(Device device) {
			iBuffer = new IndexBuffer(typeof(short), BATCHSIZE * 6, device, Usage.WriteOnly, Pool.Managed);
			short[] indexList = new short[BATCHSIZE * 6];
			short vertex = 0;
			for (short i = 0; i < indexList.Length; i += 6) {
				indexList[i] = vertex;
				indexList[i + 1] = (short)(vertex + 1);
				indexList[i + 2] = (short)(vertex + 2);
				indexList[i + 3] = vertex;
				indexList[i + 4] = (short)(vertex + 2);
				indexList[i + 5] = (short)(vertex + 3);

				vertex += 4;
			}
			iBuffer.SetData(indexList, 0, LockFlags.None);
		}

		/// <summary>
		/// With loadAllContent true it builds everything; with false it only resets the existing
		/// effect, so a full load must have happened first. The vertex buffer is dynamic in the
		/// default pool, so a reset loses it and every call recreates it. Both log messages read
		/// "Start".
		/// </summary>
		public void LoadGraphicsContent(Device device, bool loadAllContent) {
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: IconRenderer - Start");
			if (loadAllContent) {
				effect = Effect.FromFile(device, @"Content\shaders\IconShader.fx", null, null, ShaderFlags.None, null);

				viewHandle = effect.GetParameter(null, "view");
				projectionHandle = effect.GetParameter(null, "projection");

				textureHandle = effect.GetParameter(null, "diffuseTexture");

				vDecl = new VertexDeclaration(device, IconVertex.Elements);

				texture = modBattleVars.dxResources.GetTexture(ResourceGroup.Icons, "IconsSheet0.dds");

                scaleModifier = effect.GetParameter(null, "scaleModifier");

				this.BuildIndexBuffer(device);
			}
			else {
				effect.OnResetDevice();
			}

			vBuffer = new VertexBuffer(typeof(IconVertex), BATCHSIZE * 4, device, Usage.WriteOnly | Usage.Dynamic, VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1, Pool.Default);
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: IconRenderer - Start");
		}

		/// <summary>
		/// Mirror of LoadGraphicsContent. With false it keeps the effect and only tells it the
		/// device is lost. The vertex buffer is disposed in both cases because it lives in the
		/// default pool. Any exception from disposing the effect is swallowed.
		/// </summary>
		public void UnloadGraphicsConent(bool unloadAllContent) {
			if (unloadAllContent) {
				vDecl.Dispose();
				iBuffer.Dispose();
				try {
					effect.Dispose();
				}
				catch (Exception) {
					//isssue with xact reseting D3D before sound engine
				}
			}
			else {
				effect.OnLostDevice();
			}

			vBuffer.Dispose();
		}

        /// <summary>
        /// Steps red from 128 by 32, and green and blue each through 128, 170, 212 and 254. Blue
        /// changes fastest: index 0 is (128, 128, 128), index 1 is (128, 128, 170) and index 16 is
        /// (160, 128, 128). It stops after 38 entries, at red 192. The byte wrap after 254 is never
        /// stored because green and blue reset to 128 first. Only indices 10–37 are used for
        /// tinting.
        /// </summary>
        private static void InitializeMinoRaceColours()
        {
            minorRaceColours = new Colour[38];
            byte i = 128, j = 128, k = 128;
            int index = 0;
            for (int a = 0; a <= 4; a++)
            {
                j = 128;
                for (int b = 0; b <= 3; b++)
                {
                    k = 128;
                    for (int c = 0; c <= 3; c++)
                    {
                        if (index >= minorRaceColours.Length)
                            return;
                        minorRaceColours[index++]  = new Colour(i, j, k);
                        k += 42;
                    }
                    j += 42;
                }
                i += 32;
            }
        }
    }
}
