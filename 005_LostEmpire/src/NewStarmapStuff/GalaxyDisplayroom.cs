/*
 * Draws the galaxy view into an offscreen render target and copies it into a texture that callers
 * read through RenderedTexture. The class is its own camera: the sun, stardust, nebula and skybox
 * renderers take it as ICamera and read its view and projection. LoadGraphicsContent creates the
 * surfaces and the projection, and must run before Render. UnloadGraphicsContent frees them again.
 * ShowGalaxy turns a generated galaxy's systems into stars and builds the meshes. Update can move
 * the view along a slow orbit about the origin before the renderers update.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Oblato.GalaxyGeneration;
using LostEmpire.NewStarmapStuff.GalaxyRendering;
using LostEmpire.GameLogic;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff
{
    class GalaxyDisplayroom : ICamera
    {
        StardustRenderer stardustRenderer;
        StardustRenderer nebulaRenderer;
        SunRenderer sunRenderer;

        Surface renderSurface;
        Texture finalTexture;
        Surface finalSurface;
        Surface depthStencil;

        Matrix view, projection;
        Skybox skybox;
        /// <summary>
        /// Holds an initial array; ShowGalaxy replaces it with one sized to the galaxy.
        /// </summary>
        PlanetarySystem[] stars = new PlanetarySystem[5000];
        bool running = true;

        public GalaxyDisplayroom()
        {
            stardustRenderer = new LostEmpire.NewStarmapStuff.GalaxyRendering.StardustRenderer(this, modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "single starfog test.dds"), 1, 1);
            nebulaRenderer = new LostEmpire.NewStarmapStuff.GalaxyRendering.StardustRenderer(this, modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "single starfog test.dds"), 1, 1);
            sunRenderer = new LostEmpire.NewStarmapStuff.GalaxyRendering.SunRenderer(this);
            skybox = new Skybox(this, modBattleVars.dxResources.GetCubeTexture("spacebox.dds"), 60000f);
        }

        /// <summary>
        /// The 2D system positions lie in the XZ plane at height 0, so system (x, y) becomes star
        /// (x, 0, y), and star i keeps index i.
        /// </summary>
        public void ShowGalaxy(Galaxy galaxy, bool showDust)
        {
            stars = new PlanetarySystem[galaxy.systems.Count];
            float highestDist = 0f;
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i] = new PlanetarySystem(i);
               
                Vector2 position = galaxy.systems[i].Position;
                stars[i].Position = new Vector3(position.X, 0, position.Y);
                // This is the squared distance from the origin; a farthest system at (300, 400)
                // gives 250000, and the square root below makes a dust radius of 500.
                float dist = position.X * position.X + position.Y * position.Y;
                if (dist > highestDist)
                    highestDist = dist;
            }
            if (showDust)
            {
                stardustRenderer.BuildMesh(new Vector3(0f, 0f, 0f), stars.Length, (float)Math.Sqrt(highestDist), 100f, new Colour((byte)128, (byte)60, (byte)60, (byte)60), false, true);
            }
            // The nebula mesh is built whether or not showDust is set; only the stardust depends
            // on it.
            nebulaRenderer.BuildMesh(galaxy, 1f, new Colour((byte)0, (byte)60, (byte)100));
            sunRenderer.BuildStars(stars);
        }

        public void Update(GameTime gameTime, bool rotateView)
        {
            if (rotateView)
            {
                // Orbits at radius 30000 and height 15000 while looking at the origin. X and Z
                // turn at different rates (-0.02 and 0.03), so the path is not a plain circle; at
                // time 0 the eye is at (30000, 15000, 0). The result is then rolled 0.35 radians
                // about Z.
                view = Matrix.LookAtLH(new Vector3((float)Math.Cos(gameTime.TotalTime * -0.02f) * 30000f, 15000f, (float)Math.Sin(gameTime.TotalTime * 0.03f) * 30000f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0, 1, 0)) * Matrix.RotationZ(0.35f);
            }
            stardustRenderer.Update(gameTime);
            nebulaRenderer.Update(gameTime);
            sunRenderer.Update(gameTime);
        }

        /// <summary>
        /// The draw goes to this class's own render target and depth buffer, and then the device's
        /// previous target and depth buffer are put back, so the caller's rendering goes on
        /// unchanged.
        /// </summary>
        public void Render(Device device, bool renderSkyBox)
        {
            Surface oldDepthStencil = device.DepthStencilSurface;
            device.DepthStencilSurface = depthStencil;
            Surface oldTarget = device.GetRenderTarget(0);
            device.SetRenderTarget(0, renderSurface);
            // Clears colour to black and depth to 1 (the far plane), so each frame starts empty.
            device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, System.Drawing.Color.Black, 1, 0);
            if (renderSkyBox)
            {
                skybox.Render(device);
            }
            sunRenderer.Render(device);
            stardustRenderer.Render(device, false);
            nebulaRenderer.Render(device, true);
            device.SetRenderTarget(0, oldTarget);
            device.DepthStencilSurface = oldDepthStencil;
            // The device may have had no depth buffer bound (the main menu unbinds it).
            if (oldDepthStencil != null)
                oldDepthStencil.Dispose();
            // The surface object fetched from the device is disposed only after it has been bound
            // back.
            oldTarget.Dispose();
            PresentParameters pp = device.PresentationParameters;
            // Both surfaces are back-buffer sized, so the full-size rectangles copy pixel for
            // pixel, which is why no filtering is needed.
            device.StretchRectangle(renderSurface, new System.Drawing.Rectangle(0, 0, pp.BackBufferWidth, pp.BackBufferHeight), finalSurface, new System.Drawing.Rectangle(0, 0, pp.BackBufferWidth, pp.BackBufferHeight), TextureFilter.None);
        }

        public Texture RenderedTexture
        {
            get
            {
                // Returns null while running is false, so callers must handle a missing texture.
                if (!running)
                    return null;
                return finalTexture;
            }
        }

        /// <summary>
        /// All four surfaces match the back buffer size, so this must run again whenever the back
        /// buffer changes size.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            PresentParameters pp = device.PresentationParameters;
            finalTexture = new Texture(device, pp.BackBufferWidth, pp.BackBufferHeight, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);
            finalSurface = finalTexture.GetSurfaceLevel(0);
            renderSurface = device.CreateRenderTarget(pp.BackBufferWidth, pp.BackBufferHeight, Format.A8R8G8B8, MultiSampleType.None, 0, false);
            depthStencil = device.CreateDepthStencilSurface(pp.BackBufferWidth, pp.BackBufferHeight, DepthFormat.D24S8, MultiSampleType.None, 0, false);
            skybox.LoadGraphicsContent(device, loadAllContent);
            stardustRenderer.LoadGraphicsContent(device, loadAllContent);
            nebulaRenderer.LoadGraphicsContent(device, loadAllContent);
            sunRenderer.LoadGraphicsContent(device, loadAllContent);
            // A 45-degree field of view with the back buffer's aspect ratio; the near plane is at
            // 1000 and the far plane at 500000, well beyond the roughly 33500-unit orbit and the
            // 60000 skybox.
            projection = Matrix.PerspectiveFovLH((float)Math.PI / 4f, (float)pp.BackBufferWidth / (float)pp.BackBufferHeight, 1000, 500000f);
        }

        /// <summary>
        /// Frees everything that LoadGraphicsContent created, so LoadGraphicsContent must run again
        /// before the next Render.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            stardustRenderer.UnloadGraphicsContent(unloadAllContent);
            nebulaRenderer.UnloadGraphicsContent(unloadAllContent);
            sunRenderer.UnloadGraphicsContent(unloadAllContent);
            finalTexture.Dispose();
            finalSurface.Dispose();
            skybox.UnloadGraphicsContent(unloadAllContent);
            renderSurface.Dispose();
            depthStencil.Dispose();
        }

        public Matrix ViewProjection
        {
            // View times projection, in the row-vector order that Direct3D uses, so positions go
            // through the view transform first.
            get { return view * projection; }
        }

        public Matrix View
        {
            get { return view; }
            set { view = value; }
        }

        public Matrix Projection
        {
            get { return projection; }
        }

        public Matrix ViewInverse
        {
            // The inverse is worked out on each access, not cached.
            get { return Matrix.Invert(view); }
        }
    }
}
