using System;
using System.Collections.Generic;
using System.Linq;
using LostEmpire;
using LostEmpire.GameLogic;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using Xunit;

namespace Tests.LostEmpire.UI
{
    // Sets the game's statics (modBattleVars), as the star map window tests do.
    [Collection("Game")]
    public class ResourceTests
    {
        /// <summary>
        /// The game's start (Presentation's first LoadGraphicsContent, then modStartup.Load's resource groups, then
        /// the player shields before a game), in the tests' output folder, where the game's data is copied as beside
        /// LostEmpire.exe; the test host runs there.
        /// </summary>
        [Fact]
        public void StartUpLoadsEveryResourceFromTheGameFolder()
        {
            Assert.Equal(LayoutTests.GameFolder.TrimEnd('/', '\\'), Environment.CurrentDirectory.TrimEnd('/', '\\'));
            using (Framework framework = new Framework())
            {
                framework.Initialize(true, 1024, 768, "Lost Empire - Immortals", null);
                Device device = framework.GraphicsManager.Device;
                modBattleVars.framework = framework;
                modBattleVars.dxResources = new DXResources(framework, LayoutTests.GameFolder);
                modBattleVars.Device = device;
                modBattleVars.dxResources.framework_LoadContentEvent(true, device);
                foreach (ResourceGroup group in Enum.GetValues(typeof(ResourceGroup)))
                    modBattleVars.dxResources.LoadResources(group, device);
                TextureLoader.FromFile(device, "Pictures\\load\\Splash.jpg");

                // Every race in every colour, in turns of as many players as a game holds.
                List<PlayerStartupInfo> players = (from Race race in new[] { Race.Human, Race.Triton, Race.Horde, Race.Megalanian, Race.CrystalSpirit, Race.Alkith }
                                                   from PlayerColors color in Enum.GetValues(typeof(PlayerColors))
                                                   select new PlayerStartupInfo(PlayerStartupInfo.PlayerType.Player) { chosenRace = race, color = color }).ToList();
                for (int i = 0; i < players.Count; i += 10)
                    modBattleVars.dxResources.CreatePlayerShieldsPreGame(players.Skip(i).Take(10).ToList());

                // Names as the star map and the windows ask for them.
                DXResources resources = modBattleVars.dxResources;
                Assert.NotNull(resources.GetMesh(ResourceGroup.Ships, "Triton\\" + HullClasses.Starbase + ".x"));
                Assert.NotNull(resources.GetTexture(ResourceGroup.Ships, "Megalanians\\" + HullClasses.Scout + ".dds"));
                Assert.NotNull(resources.GetTexture(ResourceGroup.MinorRaces, "Sceen37.jpg"));
                Assert.NotNull(resources.GetCubeTexture("starsbox.dds"));
                Assert.True(resources.GuiDesign.Fonts.ContainsKey("verdanaBold"));
                Assert.NotNull(modInitiate.ParticleSystem.Texture);
            }
        }
    }
}
