/*
 * Owns one ship renderer per RenderOptions value and routes each ship in a list to the renderer
 * its RenderOption names. The constructor registers five renderers, then InitializeShips loads a
 * mesh and texture for each race and hull combination into the renderer GetRenderOption picks,
 * keyed by the ID CalculateRenderID gives. RenderShips walks the list in runs: each renderer draws
 * from a start index and reports where it stopped, and the manager resumes there. Update,
 * LoadGraphicsContent and UnloadGraphicsContent forward to the renderers, which need
 * LoadGraphicsContent before they can draw.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff.Ships
{
    class ShipRenderManager : IRenderBank
    {
        /// <summary>
        /// Camera passed to every renderer for its view and projection values.
        /// </summary>
        private ICamera starmapCam;

        /// <summary>
        /// Keyed by render option; a ship or hull design whose option is not among the five added
        /// in the constructor makes the indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<RenderOptions, AShipRenderer> shipRenderers = new Dictionary<RenderOptions, AShipRenderer>();

        public ShipRenderManager(ICamera camera)
        {
            starmapCam = camera;

            AShipRenderer renderer = new DiffuseGlowRenderer();
            shipRenderers.Add(RenderOptions.DiffuseGlowEffect, renderer);
            renderer = new DiffusePulseRenderer();
            shipRenderers.Add(RenderOptions.DiffusePulseEffect, renderer);
            renderer = new DiffuseRenderer();
            shipRenderers.Add(RenderOptions.Diffuse, renderer);
            renderer = new DiffuseTransparantRenderer();
            shipRenderers.Add(RenderOptions.DiffuseTransparant, renderer);
            renderer = new DiffusePlasmaRenderer();
            shipRenderers.Add(RenderOptions.DiffusePlasmaEffect, renderer);


            // Runs after all five renderers exist, since every lookup in InitializeShips indexes
            // this dictionary.
            InitializeShips();
        }

        /// <summary>
        /// The list is read in order and runs of consecutive ships go to one renderer, so ordering
        /// ships by render option and mesh ID reduces switches between renderers.
        /// </summary>
        public void RenderShips(Device device, List<IShip> ships, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            // Set once, before any renderer draws.
            device.RenderState.CullMode = Cull.CounterClockwise;
            AShipRenderer shipRenderer;
            for (int i = 0; i < ships.Count; )
            {
                shipRenderer = this.shipRenderers[ships[i].RenderOption];
                int next = shipRenderer.RenderShips(device, ships, i, this.starmapCam, lightDirection, lightColor, lightAmbient);
                // A renderer that returns its own start index had no mesh for this ship, so the
                // ship is skipped and the loop still advances. E.g. at i = 4 with an unregistered
                // mesh, next is 4 and the loop moves on to 5; if next is 9, ships 4 to 8 were
                // handled and the loop resumes at 9.
                if (next == i)
                {
                    i = next;
                    i++;
                }
                else
                {
                    i = next;
                }
            }
        }

        /// <summary>
        /// Only the pulse and plasma renderers receive game time; both are registered in the
        /// constructor, so both casts find their renderer.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            (shipRenderers[RenderOptions.DiffusePulseEffect] as DiffusePulseRenderer).Update(gameTime);
            (shipRenderers[RenderOptions.DiffusePlasmaEffect] as DiffusePlasmaRenderer).Update(gameTime);
        }

        /// <summary>
        /// Forwards the same flag to every renderer: true for a full load, false to restore after a
        /// device reset.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            foreach(AShipRenderer shipRenderer in this.shipRenderers.Values)
            {
                shipRenderer.LoadGraphicsContent(device, loadAllContent);
            }
        }

        /// <summary>
        /// true releases renderer resources fully, false only prepares for a device reset; each
        /// call pairs with a matching LoadGraphicsContent.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            foreach (AShipRenderer shipRenderer in this.shipRenderers.Values)
            {
                shipRenderer.UnloadGraphicsContent(unloadAllContent);
            }
        }


        /// <summary>
        /// Resources come from modBattleVars.dxResources, which must be ready before the manager is
        /// constructed. Each registration passes the same hull and race to GetRenderOption and
        /// CalculateRenderID, so a mesh lands in the renderer GetRenderOption names, under the ID a
        /// ship must carry for that renderer to find it.
        /// </summary>
        private void InitializeShips()
        {
            AShipRenderer renderer = this.shipRenderers[RenderOptions.DiffuseGlowEffect];
            // Each of the six major races loads every HullClasses value from its own folder, as
            // <folder>\<hull>.x with a matching .dds texture.
            foreach (HullClasses hullClass in (HullClasses[])Enum.GetValues(typeof(HullClasses)))
            {
                renderer = this.shipRenderers[GetRenderOption(hullClass, LostEmpire.Race.Human)];
                int meshID = ShipRenderManager.CalculateRenderID(hullClass, LostEmpire.Race.Human);
                renderer.AddShipType(meshID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Human\\" + hullClass.ToString() + ".x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Human\\" + hullClass.ToString() + ".dds") });
            }
            foreach (HullClasses hullClass in (HullClasses[])Enum.GetValues(typeof(HullClasses)))
            {
                renderer = this.shipRenderers[GetRenderOption(hullClass, LostEmpire.Race.Horde)];
                int meshID = ShipRenderManager.CalculateRenderID(hullClass, LostEmpire.Race.Horde);
                renderer.AddShipType(meshID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Horde\\" + hullClass.ToString() + ".x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Horde\\" + hullClass.ToString() + ".dds") });
            }
            foreach (HullClasses hullClass in (HullClasses[])Enum.GetValues(typeof(HullClasses)))
            {
                renderer = this.shipRenderers[GetRenderOption(hullClass, LostEmpire.Race.CrystalSpirit)];
                int meshID = ShipRenderManager.CalculateRenderID(hullClass, LostEmpire.Race.CrystalSpirit);
                renderer.AddShipType(meshID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Crystal\\" + hullClass.ToString() + ".x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Crystal\\" + hullClass.ToString() + ".dds") });
            }
            foreach (HullClasses hullClass in (HullClasses[])Enum.GetValues(typeof(HullClasses)))
            {
                renderer = this.shipRenderers[GetRenderOption(hullClass, LostEmpire.Race.Alkith)];
                int meshID = ShipRenderManager.CalculateRenderID(hullClass, LostEmpire.Race.Alkith);
                renderer.AddShipType(meshID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Alkith\\" + hullClass.ToString() + ".x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Alkith\\" + hullClass.ToString() + ".dds") });
            }
            foreach (HullClasses hullClass in (HullClasses[])Enum.GetValues(typeof(HullClasses)))
            {
                renderer = this.shipRenderers[GetRenderOption(hullClass, LostEmpire.Race.Megalanian)];
                int meshID = ShipRenderManager.CalculateRenderID(hullClass, LostEmpire.Race.Megalanian);
                // The folder here is Megalanians, not the race name.
                renderer.AddShipType(meshID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Megalanians\\" + hullClass.ToString() + ".x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Megalanians\\" + hullClass.ToString() + ".dds") });
            }


            foreach (HullClasses hullClass in (HullClasses[])Enum.GetValues(typeof(HullClasses)))
            {
                renderer = this.shipRenderers[GetRenderOption(hullClass, Race.Triton)];
                int meshID = ShipRenderManager.CalculateRenderID(hullClass, Race.Triton);
                renderer.AddShipType(meshID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Triton\\" + hullClass.ToString() + ".x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Triton\\" + hullClass.ToString() + ".dds") });
            }
            // Minor races share one set of four hulls registered under Race.MinorStart.
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Patrol, Race.MinorStart)];
            int ID = ShipRenderManager.CalculateRenderID(HullClasses.Patrol, Race.MinorStart);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Minor_Races\\Patrol.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Minor_Races\\Patrol.dds") });
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Frigate, Race.MinorStart)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Frigate, Race.MinorStart);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Minor_Races\\Frigate.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Minor_Races\\Frigate.dds") });
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Destroyer, Race.MinorStart)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Destroyer, Race.MinorStart);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Minor_Races\\Destroyer.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Minor_Races\\Destroyer.dds") });
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Cruiser, Race.MinorStart)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Cruiser, Race.MinorStart);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Minor_Races\\Cruiser.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Minor_Races\\Cruiser.dds") });

            // Enais and Bythos register only a battleship and a destroyer.
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Battleship, Race.Enais)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Battleship, Race.Enais);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Enais\\battleship.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Enais\\battleship.dds") });
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Destroyer, Race.Enais)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Destroyer, Race.Enais);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Enais\\Destroyer.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Enais\\Destroyer.dds") });
            
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Battleship, Race.Bythos)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Battleship, Race.Bythos);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Bythos\\battleship.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Bythos\\battleship.dds") });
            renderer = this.shipRenderers[GetRenderOption(HullClasses.Destroyer, Race.Bythos)];
            ID = ShipRenderManager.CalculateRenderID(HullClasses.Destroyer, Race.Bythos);
            renderer.AddShipType(ID, modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Bythos\\Destroyer.x")
                    , new Texture[] { modBattleVars.dxResources.GetTexture(ResourceGroup.Ships, "Bythos\\Destroyer.dds") });
        }

        /// <summary>
        /// Hull class matters only for Megalanian ships: cruiser, battleship and colony ship glow,
        /// the starbase is transparent and every other hull uses plain diffuse. Triton uses plasma,
        /// CrystalSpirit uses pulse, and every other race, including any not listed, gets the glow
        /// effect.
        /// </summary>
        public static RenderOptions GetRenderOption(HullClasses hullClass, Race race)
        {
            switch (race)
            {
                case Race.Human:
                    return RenderOptions.DiffuseGlowEffect;
                case Race.Triton:
                    return RenderOptions.DiffusePlasmaEffect;
                case Race.Horde:
                    return RenderOptions.DiffuseGlowEffect;
                case Race.Megalanian:
                    if (hullClass == HullClasses.Cruiser ||
                        hullClass == HullClasses.Battleship ||
                        hullClass == HullClasses.Colonyship)
                        return RenderOptions.DiffuseGlowEffect;
                    if (hullClass == HullClasses.Starbase)
                        return RenderOptions.DiffuseTransparant;
                    return RenderOptions.Diffuse;
                case Race.CrystalSpirit:
                    return RenderOptions.DiffusePulseEffect;
                case Race.Alkith:
                    return RenderOptions.DiffuseGlowEffect;
                case Race.Enais:
                    return RenderOptions.DiffuseGlowEffect;
                case Race.Bythos:
                    return RenderOptions.DiffuseGlowEffect;
                default:
                    if ((int)race >= 10 && (int)race <= 37)
                        return RenderOptions.DiffuseGlowEffect;
                    return RenderOptions.DiffuseGlowEffect;
            }
        }

        /// <summary>
        /// A minor-race owner maps to 1000 + hull, any other owner to hull + race * 100; e.g. hull
        /// value 3 with race value 2 gives 203. IDs stay distinct between races only while hull
        /// values are below 100.
        /// </summary>
        public static int CalculateRenderID(HullClasses hullClass, Player owner)
        {
            if (owner.Active == PlayerType.MinorRace)
                return ((int)hullClass + 1000);
            return ((int)hullClass + ((int)owner.Race * 100));
        }

        /// <summary>
        /// Race values 10 to 37 take the same 1000 + hull ID the Player overload gives minor-race
        /// owners. Registration uses this overload, so a ship whose ID comes from the Player
        /// overload is found only if both overloads give the same number.
        /// </summary>
        public static int CalculateRenderID(HullClasses hullClass, Race race)
        {
            if ((int)race >= 10 && (int)race <= 37)
                return ((int)hullClass + 1000);
            return ((int)hullClass + ((int)race * 100));
        }

        /// <summary>
        /// Uses the option stored on the design rather than working it out again from hull and
        /// race.
        /// </summary>
        public AShipRenderer GetShipRenderer(HullDesign hulldesign)
        {
            return this.shipRenderers[hulldesign.RenderOptions];
        }

        /// <summary>
        /// Returns the renderer that InitializeShips loaded this hull and race into.
        /// </summary>
        public AShipRenderer GetShipRenderer(HullClasses hullClass, Race race)
        {
            return this.shipRenderers[GetRenderOption(hullClass, race)];
        }

    }
}
