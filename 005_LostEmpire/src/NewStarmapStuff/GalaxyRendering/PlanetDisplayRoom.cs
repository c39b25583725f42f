/*
 * Renders one planet with a slowly turning star skybox into an offscreen texture, and serves as
 * the camera whose matrices the skybox, planet and atmosphere renderers read. LoadGraphicsContent
 * must run first: it stores the device, builds the projection and creates every surface. Start
 * picks the planet and turns rendering on. Update places the camera and turns the skybox, and
 * Render draws, restores the device's previous targets and leaves the picture in RenderedTexture.
 * With bloom on, the bloom pass is given finalSurface as its output; otherwise the drawn surface
 * is copied there.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.NewStarmapStuff.Bloom;

using Device = Microsoft.DirectX.Direct3D.Device;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
    class PlanetDisplayRoom : ICamera
    {
        /// <summary>
        /// Multisampled colour target the scene is drawn into; being a plain surface, not a
        /// texture, it reaches finalTexture only through bloom or the copy at the end of Render.
        /// </summary>
        private Surface renderSurface;
        private Texture finalTexture;
        private Surface finalSurface;
        private Surface depthStencil;

        private bool running;
        private Planet planet;

        private BloomSM2 bloom;
        private Skybox skybox;

        //Local vars
        private Device device;
        private Matrix view;
        private Matrix viewInverse;
        private Matrix projection;
        private Matrix viewProjection;

        private Matrix skyboxWorld;

        private int width;
        private int height;

        InstancedPlanetRenderer planetRenderer;
        AtmosphereRenderer atmosRenderer;

        public PlanetDisplayRoom(InstancedPlanetRenderer planetRenderer, AtmosphereRenderer atmosRenderer, int width, int height)
        {
            this.planetRenderer = planetRenderer;
            this.width = width;
            this.height = height;
            this.atmosRenderer = atmosRenderer;
            // The skybox gets this object as its camera, so it uses the same view and projection
            // as the planet renderers.
            skybox = new Skybox(this, modBattleVars.dxResources.GetCubeTexture("starsbox.dds"), 2000f);
        }


        public void Update(GameTime gameTime)
        {
            Vector3 cameraPosition = new Vector3(0.0f, 18.0f, 18.0f);

            // The angle grows by 0.01 radian per unit of TotalTime, so at TotalTime 100 the skybox
            // has turned 1 radian about the vertical axis.
            skyboxWorld = Matrix.RotationY(gameTime.TotalTime * 0.01f);

            view = Matrix.LookAtLH(cameraPosition, new Vector3(0, 0, 0), new Vector3(0, 1, 0));
            viewProjection = view * projection;
            viewInverse = Matrix.Invert(view);
        }

        public void Start(Planet planet)
        {
            // Bloom is built here if LoadGraphicsContent skipped it, such as when the setting was
            // enabled after loading; every Start resets it to the first preset.
            if (GameSettings.GFXSetting.Bloom)
            {
                if (bloom == null)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                    bloom.LoadGraphicsContent(device, true);
                }
                bloom.settings = BloomSettings.PresetSettings[0];
            }
            view = Matrix.LookAtLH(new Vector3(100.0f, 50.0f, 0), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
            viewProjection = view * projection;
            viewInverse = Matrix.Invert(view);
            running = true;
            this.planet = planet;

        }

        public void Render(Device device)
        {
            if (running)
            {
                //depth stencil buffer
                Surface orgZBuffer = device.GetRenderTarget(0);
                Surface orgRenderTarg = device.DepthStencilSurface;

                if (GameSettings.GFXSetting.Bloom)
                {
                    if (bloom == null)
                    {
                        bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                        bloom.LoadGraphicsContent(device, true);
                    }
                    bloom.SetOutputSurface(finalSurface);
                    device.SetRenderTarget(0, renderSurface);
                }
                else
                {
                    device.SetRenderTarget(0, renderSurface);
                }
                // The own depth buffer was created with the same size and multisample type as
                // renderSurface, which Direct3D requires of a matching pair.
                device.DepthStencilSurface = depthStencil;
                device.Clear(ClearFlags.ZBuffer | ClearFlags.Target, System.Drawing.Color.Black, 1.0f, 0);


                skybox.Render(device, skyboxWorld);
                if (planet != null)
                {
                    planetRenderer.RenderSinglePlanet(device, planet, this);
                    atmosRenderer.RenderSinglePlanet(device, planet, this);
                }
                if (GameSettings.GFXSetting.Bloom)
                    bloom.Render(device);

                device.SetRenderTarget(0, orgZBuffer);
                device.DepthStencilSurface = orgRenderTarg;
                // The surfaces returned by the device are released once restored, so repeated
                // Render calls keep no extra references.
                orgRenderTarg.Dispose();
                orgZBuffer.Dispose();
                // Without bloom, copies the drawn image into the surface of finalTexture, which is what
                // RenderedTexture exposes.
                if (!GameSettings.GFXSetting.Bloom)
                    device.StretchRectangle(renderSurface, new System.Drawing.Rectangle(0, 0, width, height), finalSurface, new System.Drawing.Rectangle(0, 0, width, height), TextureFilter.None);
            }

        }

        public Texture RenderedTexture
        {
            get { return finalTexture; }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            // Vertical field of view pi/4 (45 degrees), aspect width/height (800x600 gives about
            // 1.333), near plane 0.1, far plane 10000.
            projection = Matrix.PerspectiveFovLH(1f * 0.7853981633974483096156608458199f, width / (float)height, 0.1f, 10000);

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: PlanetDisplayRoom - Start");
            if (loadAllContent && GameSettings.GFXSetting.Bloom)
                bloom = new BloomSM2(width, height, Format.X8R8G8B8);
            // Default-pool render targets are lost with the device, so these are recreated on
            // every load, full or reset; finalSurface is level 0 of finalTexture.
            finalTexture = new Texture(device, width, height, 1, Usage.RenderTarget, Format.X8R8G8B8, Pool.Default);
            finalSurface = finalTexture.GetSurfaceLevel(0);


            renderSurface = device.CreateRenderTarget(width, height, Format.X8R8G8B8, GameSettings.GFXSetting.Antialias, 0, false);
            depthStencil = device.CreateDepthStencilSurface(width, height, DepthFormat.D24S8, GameSettings.GFXSetting.Antialias, 0, true);
            if (GameSettings.GFXSetting.Bloom && bloom != null)
                bloom.LoadGraphicsContent(device, loadAllContent);
            skybox.LoadGraphicsContent(device, loadAllContent);
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: PlanetDisplayRoom - Done");
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // Everything LoadGraphicsContent created is released regardless of unloadAllContent,
            // since all of it lives in the default pool.
            finalTexture.Dispose();
            finalSurface.Dispose();
            if (GameSettings.GFXSetting.Bloom && bloom != null)
                bloom.UnloadGraphicsContent(unloadAllContent);
            renderSurface.Dispose();
            depthStencil.Dispose();
            skybox.UnloadGraphicsContent(unloadAllContent);
        }

        public void StopRendering()
        {

        }

        public Matrix ViewProjection
        {
            get { return viewProjection; }
        }

        public Matrix View
        {
            get { return view; }
        }

        public Matrix Projection
        {
            get { return projection; }
        }

        public Matrix ViewInverse
        {
            get { return viewInverse; }
        }


    }
}
