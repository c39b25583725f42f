/*
 * Owns the game's Direct3D resources: named groups of textures, cube textures and meshes, the
 * player shield textures, the GUI design and renderer, and the video player. The constructor
 * subscribes to the framework's load and unload events, so device content is created and released
 * as the framework's device lifecycle runs, not by callers. LoadResources builds each asset group
 * on demand from a static file-name builder. GetTexture and GetMesh then find assets by lowercased
 * file name. CreatePlayerShields copies shields into the icon sheet, so the Icons group must be
 * loaded before it runs.
 */
using System;
using System.Collections.Generic;

using GameUI;
using GameUI.Rendering;
using GameUI.GuiDesigner;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using Oblato.VideoPlayback;
using Pollux.MDXEngine;

namespace LostEmpire
{
    class DXResources
    {
        Framework framework;
        /// <summary>
        /// Each group maps lowercased file names to loaded resources and stays null until
        /// LoadResources or the load event builds it.
        /// </summary>
        TextureGroup starmapTextures;
        TextureGroup systemViewTextures;
        TextureGroup interfaceTerxtures;
        TextureGroup shipTextures;
        TextureGroup effectTextures;
        TextureGroup iconTextures;
        TextureGroup minorRaceTextures;
        CubeGroup cubeTextures;
        GuiDesign guiDesign;
        Oblato.VideoPlayback.VideoPlayer videoPlayer;
        MDXRenderer guiRenderer;

        MeshGroup systemViewMeshes;
        MeshGroup shipMeshes;

        /// <summary>
        /// For AI and human players the slot is the player's index. Slots 10, 11 and 12 hold the
        /// minor-race, Enais and fallback shields that GetPlayerShield returns for the other player
        /// types.
        /// </summary>
        Texture[] playerShields = new Texture[13];

        public Oblato.VideoPlayback.VideoPlayer VideoPlayer
        {
            get { return videoPlayer; }
        }

        /// <summary>
        /// Picks the slot from the player's type: AI and human players use their own index, minor
        /// races use slot 10, Enais slot 11 and any other type slot 12. The result is null if
        /// nothing was ever loaded into that slot.
        /// </summary>
        public Texture GetPlayerShield(GameLogic.Player player)
        {
            if (player.Active == GameLogic.PlayerType.AI
                || player.Active == GameLogic.PlayerType.Human)
            {
                return playerShields[player.Index];
            }
            else if (player.Active == GameLogic.PlayerType.MinorRace)
            {
                return playerShields[10];
            }
            else if (player.Active == GameLogic.PlayerType.Enais)
            {
                return playerShields[11];
            }
            else
            {
                return playerShields[12];
            }
        }

        /// <summary>
        /// Holds the base directory with a trailing backslash added by the constructor, so
        /// LoadResources can append relative folders such as "Pictures\\starmap\\" directly.
        /// </summary>
        string exePath;

        /// <summary>
        /// The video player's VideoEvent handler is attached to the framework here. The GUI
        /// renderer is only constructed here and receives its device content in
        /// framework_LoadContentEvent.
        /// </summary>
        public DXResources(Framework framework, string exePath)
        {
            this.framework = framework;
            this.exePath = exePath + "\\";
            framework.LoadContentEvent += new Framework.LoadContent(framework_LoadContentEvent);
            framework.UnloadContentEvent += framework_UnloadContentEvent;
            videoPlayer = new VideoPlayer(framework);
            framework.VideoEvent += videoPlayer.VideoEvent;

            guiRenderer = new MDXRenderer();
        }

        /// <summary>
        /// Maps each player colour to a fixed RGB triple, e.g. Grey yields (140, 140, 140). Any
        /// value not matched above, not only Yellow, falls through to the final yellow branch.
        /// </summary>
        public Color GetRGBFromPlayerColor(PlayerColors color)
        {
            if (color == PlayerColors.Red)
            {
                return new Color(205, 55, 0);
            }
            else if (color == PlayerColors.Brown)
            {
                return new Color(139, 69, 19);
            }
            else if (color == PlayerColors.DarkBlue)
            {
                return new Color(58, 95, 205);
            }
            else if (color == PlayerColors.DarkGreen)
            {
                return new Color(0, 139, 69);
            }
            else if (color == PlayerColors.Grey)
            {
                return new Color(140, 140, 140);
            }
            else if (color == PlayerColors.LightBlue)
            {
                return new Color(0, 191, 255);
            }
            else if (color == PlayerColors.LightGreen)
            {
                return new Color(154, 205, 50);
            }
            else if (color == PlayerColors.Orange)
            {
                return new Color(255, 165, 0);
            }
            else if (color == PlayerColors.Pink)
            {
                return new Color(255, 20, 147);
            }
            else if (color == PlayerColors.Purple)
            {
                return new Color(160, 32, 240);
            }
            else //(color == PlayerColors.Yellow)
            {
                return new Color(238, 238, 0);
            }
        }

        /// <summary>
        /// Builds shields from the pre-game setup list, using list position as the slot, so
        /// players[0] goes to slot 0. The path is
        /// Content\Icons\&lt;race&gt;\&lt;race&gt;_&lt;color&gt;.png relative to the working
        /// directory. Slots 10 to 12 are not filled here.
        /// </summary>
        public void CreatePlayerShieldsPreGame(List<PlayerStartupInfo> players)
        {
            // Releases the previous textures first, so rebuilding the shields does not keep the
            // old device textures alive.
            DisposeShields();
            for (int a = 0; a < players.Count; a++)
            {
                string assetName = @"Content\Icons\" + players[a].chosenRace + "\\" + players[a].chosenRace + "_" + players[a].color + ".png";
                playerShields[a] = TextureLoader.FromFile(framework.GraphicsManager.Device, assetName);
            }
        }

        /// <summary>
        /// Disposes every loaded shield and skips empty slots and ones already disposed, so it can
        /// run repeatedly. The slots keep their references.
        /// </summary>
        private void DisposeShields()
        {
            foreach (Texture shield in playerShields)
            {
                if (shield != null && !shield.Disposed)
                {
                    shield.Dispose();
                }
            }
        }

        /// <summary>
        /// In-game variant. It loads each active player's shield into the slot given by the
        /// player's index, then loads the three fixed shields. Finally it stamps each player's
        /// shield into that player's region of the icon sheet, so icons drawn from the sheet show
        /// the shield.
        /// </summary>
        public void CreatePlayerShields()
        {
            DisposeShields();

            foreach (GameLogic.Player player in modInitiate.ActivePlayers.Values)
            {
                string assetName = @"Content\Icons\" + player.Race + "\\" + player.Race + "_" + player.Color + ".png";
                playerShields[player.Index] = TextureLoader.
                    FromFile(framework.GraphicsManager.Device, assetName);
            }

            //Minor Race
            playerShields[10] = TextureLoader.FromFile(modBattleVars.Device, @"Content\Icons\MinorRace.png");
            //Enais
            playerShields[11] = TextureLoader.FromFile(modBattleVars.Device, @"Content\Icons\Enais_Shield.png");
            //Bythos
            playerShields[12] = TextureLoader.FromFile(modBattleVars.Device, @"Content\Icons\Bythos_Shield.png");

            //now, paste them on the icon sheet
            Texture sheet = this.iconTextures.Textures["IconsSheet0.dds".ToLower()];

            // The sheet is looked up by its lowercased name because TextureGroup stores lowercased
            // keys. Each mip level is a separate surface, so copying only level 0 would leave the
            // smaller levels showing the old pixels.
            foreach (GameLogic.Player player in modInitiate.ActivePlayers.Values)
            {
                // Players whose slot was never loaded are left unstamped.
                if (playerShields[player.Index] != null)
                {
                    int levelcount = playerShields[player.Index].LevelCount;

                    // The loop runs over the shield's level count, so the sheet needs at least
                    // that many levels.
                    for (int a = 0; a < levelcount; a++)
                    {
                        // GetSurfaceLevel hands out surface objects that are disposed at the end
                        // of each iteration, which releases the references taken here.
                        Surface targetSurface = sheet.GetSurfaceLevel(a);
                        Surface shieldSurface = playerShields[player.Index].GetSurfaceLevel(a);

                        int width, height, shieldWidth, shieldHeigth;
                        width = sheet.GetLevelDescription(a).Width;
                        height = sheet.GetLevelDescription(a).Height;
                        shieldWidth = playerShields[player.Index].GetLevelDescription(a).Width;
                        shieldHeigth = playerShields[player.Index].GetLevelDescription(a).Height;

                        int startX, endX, startY, endY;

                        // shieldCoords holds the player's region as fractions of the sheet, so
                        // multiplying by this level's size gives pixels at any mip level. For
                        // example, uStart 0.25 and uEnd 0.5 on a 512-wide level give startX 128
                        // and endX 256; on the next level, 256 wide, they give 64 and 128.
                        startX = (int)(LostEmpire.NewStarmapStuff.Icons.IconRenderer.shieldCoords[player.Index].uStart * width);
                        endX = (int)(LostEmpire.NewStarmapStuff.Icons.IconRenderer.shieldCoords[player.Index].uEnd * width);
                        startY = (int)(LostEmpire.NewStarmapStuff.Icons.IconRenderer.shieldCoords[player.Index].vStart * height);
                        endY = (int)(LostEmpire.NewStarmapStuff.Icons.IconRenderer.shieldCoords[player.Index].vEnd * height);
                        // Rectangle takes a width and height, so the end coordinates are turned
                        // into extents.
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(startX, startY, endX - startX, endY - startY);

                        // Writes the whole shield level into rect on the sheet, resampling with
                        // linear filtering when the sizes differ. A colour key of 0 disables
                        // colour keying.
                        SurfaceLoader.FromSurface(targetSurface, rect, shieldSurface, Filter.Linear, 0);

                        targetSurface.Dispose();
                        shieldSurface.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The framework calls this with loadAllContent true when everything must be created, and
        /// with false when only device-dependent content must be restored. The GUI design, cube
        /// textures and particle system are created only in the first case. The first call must
        /// therefore pass true before the particle system is used at the end of this method.
        /// </summary>
        public void framework_LoadContentEvent(bool loadAllContent, Device device)
        {
            if (loadAllContent)
            {
                guiDesign = GuiDesignStored.RestoreGuiDesign("Pictures\\Interface\\", device);
                cubeTextures = new CubeGroup(device, BuildCubeTextureList(), @"Content\CubeTextures\");
                // A fresh particle system replaces any earlier one, and its texture is published
                // at once. The named images, such as "fire" and "explosion", are registered before
                // the system's device content is loaded below.
                modInitiate.ParticleSystem = new ParticleSystem.ParticleSystem();
                modInitiate.ParticleSystemTexture = modInitiate.ParticleSystem.Texture;
                modInitiate.ParticleSystem.AddImage("fire", @"Pictures\Battleview\fire.png");
                modInitiate.ParticleSystem.AddImage("explosion", @"Pictures\Battleview\explosion.png", 128, 128, 0, 64);
                modInitiate.ParticleSystem.AddImage("flash", @"Pictures\Battleview\particle1.png");
                modInitiate.ParticleSystem.AddImage("shockwave", @"Pictures\Battleview\shockwave.png");
                modInitiate.ParticleSystem.AddImage("plasma", @"Pictures\Battleview\plasma.png");
                modInitiate.ParticleSystem.AddImage("laserImpact", @"Pictures\Battleview\laserImpact.png");
                modInitiate.ParticleSystem.AddImage("antimatter", @"Pictures\Battleview\antimatter.png");
                modInitiate.ParticleSystem.AddImage("flare", @"Pictures\Battleview\flare.png");
                modInitiate.ParticleSystem.AddImage("fire2", @"Pictures\Battleview\flare2.png");
            }
            // Runs on every load event, full or partial. The GUI renderer, video player and
            // particle system rebuild their device content, and the device's vertex shader
            // constant limit and pixel shader version are stored in modInitiate.
            guiRenderer.LoadGraphicsContent(device, loadAllContent);
            videoPlayer.LoadGraphicsContent(device, loadAllContent);
            Caps caps = device.DeviceCaps;
            modInitiate.MaxVertexShaderConstants = caps.MaxVertexShaderConst;
            modInitiate.PixelShaderVersion = device.DeviceCaps.PixelShaderVersion;
            modInitiate.ParticleSystem.LoadGraphicsContent(device, loadAllContent);
        }
        /// <summary>
        /// Mirrors the load handler: every holder receives the flag. The groups only dispose and
        /// clear their contents when unloadAllContent is true, and the shields are disposed only
        /// then as well. With false, the groups keep their resources.
        /// </summary>
        void framework_UnloadContentEvent(bool unloadAllContent)
        {
            guiRenderer.UnloadGraphicsContent(unloadAllContent);
            videoPlayer.UnloadGraphicsContent(unloadAllContent);
            starmapTextures.UnloadContent(unloadAllContent);
            systemViewTextures.UnloadContent(unloadAllContent);
            systemViewMeshes.UnloadContent(unloadAllContent);
            shipMeshes.UnloadContent(unloadAllContent);
            shipTextures.UnloadContent(unloadAllContent);
            effectTextures.UnloadContent(unloadAllContent);
            cubeTextures.UnloadContent(unloadAllContent);
            iconTextures.UnloadContent(unloadAllContent);
            minorRaceTextures.UnloadContent(unloadAllContent);

            if (unloadAllContent)
            {
                foreach (Texture t in playerShields)
                {
                    if (t != null)
                    {
                        t.Dispose();
                    }
                }
            }

            modInitiate.ParticleSystem.UnloadGraphicsContent(unloadAllContent);
        }

        /// <summary>
        /// Pass-through to the video player; the current frame is read back through VideoTexture.
        /// </summary>
        public void PlayFile(string file, VideoOptions options)
        {
            videoPlayer.Play(file, options);
        }

        public void StopPlayback()
        {
            videoPlayer.Stop();
        }

        public Texture VideoTexture
        {
            get { return videoPlayer.Texture; }
        }

        /// <summary>
        /// Replaces the group's field with a freshly loaded group. If a file fails to load, the
        /// group constructor throws before the assignment, and the field keeps its previous group.
        /// </summary>
        public void LoadResources(ResourceGroup group, Device device)
        {
            switch (group)
            {
                case ResourceGroup.Starmap:
                    this.starmapTextures = new TextureGroup(device, BuildStarmapTextureFileList(), exePath + "Pictures\\starmap\\");
                    break;

                case ResourceGroup.SystemView:
                    this.systemViewTextures = new TextureGroup(device, BuildSystemViewTextureFileList(), exePath + "Pictures\\systemview\\");
                    this.systemViewMeshes = new MeshGroup(device, BuildSystemViewMeshFilelist(), exePath + "Pictures\\systemview\\");
                    break;

                case ResourceGroup.Interface:
                    this.interfaceTerxtures = new TextureGroup(device, BuidInterfaceTextureFileList(), exePath + "Pictures\\Interface\\");
                    break;

                case ResourceGroup.Ships:
                    this.shipTextures = new TextureGroup(device, BuildShipTextureFilelist(), exePath + "Content\\NewShips\\");
                    this.shipMeshes = new MeshGroup(device, BuildShipMeshFileList(), exePath + @"Content\NewShips\");
                    break;

                case ResourceGroup.Effects:
                    this.effectTextures = new TextureGroup(device, BuildEffectTextures(), exePath + "Content\\EffectTextures\\");
                    break;

                case ResourceGroup.Icons:
                    this.iconTextures = new TextureGroup(device, BuildIconTextxureFilelist(), exePath + "Content\\Icons\\");
                    break;

                case ResourceGroup.MinorRaces:
                    this.minorRaceTextures = new TextureGroup(device, BuildMinorRaceTextureFileList(), "Pictures\\MinorRaces\\");
                    break;
            }
        }

        /// <summary>
        /// Lowercases the name because groups store lowercased keys, so "Planets.dds" and
        /// "planets.dds" find the same texture. An unknown name throws KeyNotFoundException, and a
        /// group value without a case returns null.
        /// </summary>
        public Texture GetTexture(ResourceGroup group, string name)
        {
            switch (group)
            {
                case ResourceGroup.SystemView: return systemViewTextures.Textures[name.ToLower()];
                case ResourceGroup.Starmap: return starmapTextures.Textures[name.ToLower()];
                case ResourceGroup.Interface: return interfaceTerxtures.Textures[name.ToLower()];
                case ResourceGroup.Ships: return shipTextures.Textures[name.ToLower()];
                case ResourceGroup.Effects: return effectTextures.Textures[name.ToLower()];
                case ResourceGroup.Icons: return iconTextures.Textures[name.ToLower()];
                case ResourceGroup.MinorRaces: return minorRaceTextures.Textures[name.ToLower()];
                default: return null;
            }
        }

        /// <summary>
        /// Unlike GetTexture, this uses the name as given while the keys were stored lowercased, so
        /// callers must pass the lowercase form, such as "spacebox.dds".
        /// </summary>
        public CubeTexture GetCubeTexture(string name)
        {
            return cubeTextures.Textures[name];
        }

        /// <summary>
        /// System view lookups throw on an unknown name. Ship lookups check first and fall through
        /// to null, so callers can probe for hull meshes that may not exist. Any other group also
        /// returns null.
        /// </summary>
        public Mesh GetMesh(ResourceGroup group, string name)
        {
            switch (group)
            {
                case ResourceGroup.SystemView: return systemViewMeshes.Meshes[name.ToLower()];
                case ResourceGroup.Ships:
                    if (shipMeshes.Meshes.ContainsKey(name.ToLower())) return shipMeshes.Meshes[name.ToLower()];
                    break;
            }
            return null;
        }

        public GuiDesign GuiDesign
        {
            get { return guiDesign; }
        }

        public MDXRenderer MDXRenderer
        {
            get { return guiRenderer; }
        }

        /// <summary>
        /// Each builder returns relative file names, and their lowercased forms become the lookup
        /// keys of the matching group.
        /// </summary>
        public static List<string> BuildStarmapTextureFileList()
        {
            List<string> list = new List<string>();
            list.Add("starBig.dds");
            list.Add("CircleGreen.dds");
            list.Add("CircleBlue.dds");
            list.Add("CircleYellow.dds");
            list.Add("Arrow.dds");
            list.Add("single starfog test.dds");
            return list;
        }

        /// <summary>
        /// Returns an empty list, so the Interface group is created with no textures.
        /// </summary>
        public static List<string> BuidInterfaceTextureFileList()
        {
            List<string> list = new List<string>();
            return list;
        }

        public static List<string> BuildSystemViewTextureFileList()
        {
            List<string> list = new List<string>();
            list.Add("Clouds.dds");
            list.Add("Planets.dds");
            list.Add("sun.dds");
            list.Add("luna.png");
            list.Add("Atmosphere.dds");
            list.Add("sky.dds");
            return list;
        }

        /// <summary>
        /// Yields 28 names, Sceen10.jpg through Sceen37.jpg; the "00" format pads the number to two
        /// digits.
        /// </summary>
        public static List<string> BuildMinorRaceTextureFileList()
        {
            List<string> list = new List<string>();
            for (int a = 10; a < 38; a++)
            {
                list.Add("Sceen" + a.ToString("00") + ".jpg");
            }

            return list;
        }

        public static List<string> BuildSystemViewMeshFilelist()
        {
            List<string> list = new List<string>();
            list.Add("Moon_3d.X");
            list.Add("SmallPlanet.X");
            list.Add("Hem.X");
            list.Add("fog.X");
            list.Add("sky.X");
            list.Add("sphere.x");
            return list;
        }

        public static List<string> BuildIconTextxureFilelist()
        {
            List<string> list = new List<string>();
            list.Add("IconsSheet0.dds");
            return list;
        }

        /// <summary>
        /// Adds one texture per hull class name for each of six race folders, then fixed minor-race
        /// and immortal designs. For example, the Scout hull gives "Horde\Scout.dds", stored under
        /// "horde\scout.dds".
        /// </summary>
        public static List<string> BuildShipTextureFilelist()
        {
            List<string> list = new List<string>();
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Horde\\" + name + ".dds");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Alkith\\" + name + ".dds");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add(@"Megalanians\" + name + ".dds");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Crystal\\" + name + ".dds");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Human\\" + name + ".dds");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("triton\\" + name + ".dds");
            list.Add(@"Minor_Races\Patrol.dds");
            list.Add(@"Minor_Races\Frigate.dds");
            list.Add(@"Minor_Races\Destroyer.dds");
            list.Add(@"Minor_Races\Cruiser.dds");
            // immortal designs
            list.Add(@"Bythos\Destroyer.dds");
            list.Add(@"Enais\Destroyer.dds");
            list.Add(@"Bythos\BattleShip.dds");
            list.Add(@"Enais\BattleShip.dds");
            return list;
        }

        /// <summary>
        /// Mirrors the texture list with .x meshes. Mixed casing in extensions and folder names
        /// does not matter because keys are lowercased.
        /// </summary>
        public static List<string> BuildShipMeshFileList()
        {
            List<string> list = new List<string>();
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Horde\\" + name + ".x");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Alkith\\" + name + ".x");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add(@"Megalanians\" + name + ".X");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Crystal\\" + name + ".x");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("Human\\" + name + ".x");
            foreach (string name in Enum.GetNames(typeof(GameLogic.HullClasses))) list.Add("triton\\" + name + ".x");
            list.Add(@"Minor_Races\Patrol.X");
            list.Add(@"Minor_Races\Frigate.X");
            list.Add(@"Minor_Races\Destroyer.X");
            list.Add(@"Minor_Races\Cruiser.X");
            // immortal designs
            list.Add(@"Bythos\Destroyer.X");
            list.Add(@"Enais\Destroyer.X");
            list.Add(@"Bythos\battleship.X");
            list.Add(@"Enais\battleship.X");

            return list;
        }

        public static List<string> BuildEffectTextures()
        {
            List<string> list = new List<string>();
            list.Add("boubleNoisefdgg.dds");
            list.Add("boubleNoisefdgg2.dds");
            list.Add("Plasma1.dds");
            list.Add("Plasma2.dds");
            return list;
        }

        public static List<string> BuildCubeTextureList()
        {
            List<string> list = new List<string>();
            list.Add("spacebox.dds");
            list.Add("starsbox.dds");
            return list;
        }

        /// <summary>
        /// Loads every listed texture eagerly at construction, keyed by lowercased file name. Two
        /// names differing only in case make Dictionary.Add throw an ArgumentException.
        /// </summary>
        class TextureGroup
        {
            private Dictionary<string, Texture> textures;

            public TextureGroup(Device device, List<string> textureFiles, string exePath)
            {
                this.textures = new Dictionary<string, Texture>();
                foreach (string textureName in textureFiles)
                {
                    textures.Add(textureName.ToLower(), TextureLoader.FromFile(device, exePath + textureName));
                }
            }

            public Dictionary<string, Texture> Textures
            {
                get { return textures; }
            }

            public void LoadContent(bool loadAllContent, Device device)
            {
            }

            /// <summary>
            /// With unloadAll false, nothing happens. With true, every texture is disposed and the
            /// map is emptied, so later lookups throw until LoadResources rebuilds the group.
            /// </summary>
            public void UnloadContent(bool unloadAll)
            {
                if (unloadAll)
                {
                    foreach (Texture t in textures.Values)
                    {
                        t.Dispose();
                    }
                    textures.Clear();
                }
            }
        }

        /// <summary>
        /// Follows the same scheme as TextureGroup, but for cube textures loaded with FromCubeFile.
        /// </summary>
        class CubeGroup
        {
            private Dictionary<string, CubeTexture> textures;

            public CubeGroup(Device device, List<string> textureFiles, string exePath)
            {
                this.textures = new Dictionary<string, CubeTexture>();
                foreach (string textureName in textureFiles)
                {
                    textures.Add(textureName.ToLower(), TextureLoader.FromCubeFile(device, exePath + textureName));
                }
            }

            public Dictionary<string, CubeTexture> Textures
            {
                get { return textures; }
            }

            public void LoadContent(bool loadAllContent, Device device)
            {
            }

            public void UnloadContent(bool unloadAll)
            {
                if (unloadAll)
                {
                    foreach (CubeTexture t in textures.Values)
                    {
                        t.Dispose();
                    }
                    textures.Clear();
                }
            }
        }

        /// <summary>
        /// Follows the same scheme for meshes, loaded with MeshFlags.Managed. Direct3D keeps a
        /// system-memory copy of managed resources, so these meshes survive a device reset; that is
        /// why UnloadContent only acts when unloadAll is true.
        /// </summary>
        class MeshGroup
        {
            private Dictionary<string, Mesh> meshes;

            public MeshGroup(Device device, List<string> meshFiles, string exePath)
            {
                meshes = new Dictionary<string, Mesh>();
                foreach (string meshName in meshFiles)
                {
                    meshes.Add(meshName.ToLower(), Mesh.FromFile(exePath + meshName,
                        MeshFlags.Managed,
                        device));
                }
            }

            public Dictionary<string, Mesh> Meshes
            {
                get { return meshes; }
            }

            public void LoadContent(bool loadAllContent, Device device)
            {
            }

            public void UnloadContent(bool unloadAll)
            {
                if (unloadAll)
                {
                    foreach (Mesh m in meshes.Values)
                    {
                        m.Dispose();
                    }
                    meshes.Clear();
                }
            }
        }
    }
}
