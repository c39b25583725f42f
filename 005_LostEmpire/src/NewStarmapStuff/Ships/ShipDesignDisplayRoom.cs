/*
 * Renders a single ship off-screen into a texture for a design display. The room acts both as the
 * only ship handed to the renderer and as the camera the renderer reads. LoadGraphicsContent must
 * run first: it stores the device and creates the final texture, a render target and a depth
 * surface, all sized width by height. Start picks a renderer and a render ID and builds a fixed
 * top-down camera; Render then draws only while running. Each Render swaps in the room's own
 * targets, draws, optionally applies bloom, restores the device's targets and leaves the frame in
 * the texture that RenderedTexture returns.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.NewStarmapStuff.Bloom;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.Ships
{
    class ShipDesignDisplayRoom : IShip, ICamera
    {
        Surface renderSurface;

        Texture finalTexture;
        Surface finalSurface;

        Surface depthStencil;

        AShipRenderer renderer;
        bool running = false;

        int renderID;

        BloomSM2 bloom;

        IRenderBank renderBank;

        Skybox skybox;

        Device device;

        List<IShip> shipToRender = new List<IShip>(1); //1 ship for one room

        Matrix view;
        Matrix viewInverse;
        Matrix projection;
        Matrix viewProjection;

        int width;
        int height;

        public ShipDesignDisplayRoom(IRenderBank renderBank, int width, int height)
        {
            this.renderBank = renderBank;
            this.width = width;
            this.height = height;

            // The null placeholder makes index 0 exist, so Start can assign shipToRender[0];
            // assigning into an empty list would throw.
            shipToRender.Add(null);

            skybox = new Skybox(this, modBattleVars.dxResources.GetCubeTexture("starsbox.dds"), 500.0f);
        }

        public void Start(HullDesign hullDesign)
        {
            renderer = renderBank.GetShipRenderer(hullDesign);
            // This ID is what ShipMeshID returns for the renderer's mesh lookup. The
            // Start(HullClasses, Player) overload below does the same from a hull class and an
            // owner's race.
            renderID = ShipRenderManager.CalculateRenderID(hullDesign.HullClass, hullDesign.Owner);
            shipToRender[0] = this;
            running = true;

            // If bloom is missing it is created and loaded here with the device stored by
            // LoadGraphicsContent. Every Start resets its settings to preset 3.
            if (GameSettings.GFXSetting.Bloom)
            {
                if (bloom == null)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                    bloom.LoadGraphicsContent(device, true);
                }
                bloom.settings = BloomSettings.PresetSettings[3];
            }
            // A 45-degree field of view with aspect width / height (for example 256 by 128 gives
            // 2.0) and a depth range from 1 to 1000.
            projection = Matrix.PerspectiveFovLH((float)Math.PI / 4, (float)width / (float)height, 1, 1000);
            // The eye sits 40 units above the origin, where the identity World puts the ship, and
            // looks straight down Y. Up is +X because +Y would be parallel to the view direction,
            // and LookAtLH could not build a basis from that.
            view = Matrix.LookAtLH(new Vector3(0, 40, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0));
            viewProjection = view * projection;
            viewInverse = Matrix.Invert(view);
        }

        public void Start(HullClasses hullClass, Player Owner)
        {

            renderer = renderBank.GetShipRenderer(hullClass, Owner.Race);
            renderID = ShipRenderManager.CalculateRenderID(hullClass, Owner);
            shipToRender[0] = this;
            running = true;

            if (GameSettings.GFXSetting.Bloom)
            {
                if (bloom == null)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                    bloom.LoadGraphicsContent(device, true);
                }
                bloom.settings = BloomSettings.PresetSettings[3];
            }
            projection = Matrix.PerspectiveFovLH((float)Math.PI / 4, (float)width / (float)height, 1, 1000);
            view = Matrix.LookAtLH(new Vector3(0, 40, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0));
            viewProjection = view * projection;
            viewInverse = Matrix.Invert(view);
        }

        public void Stop()
        {
            // Render does nothing while stopped, and RenderedTexture keeps the last frame drawn.
            running = false;
        }

        public void Update(GameTime gameTime)
        {
        }

        public void Render(Device device)
        {
            if (running)
            {
                // The device's current depth surface and render target are saved, so the room's
                // own targets can replace them and the originals can be restored after drawing.
                Surface depthSurface = device.DepthStencilSurface;
                device.DepthStencilSurface = depthStencil;
                Surface oldRender = device.GetRenderTarget(0);
                if (GameSettings.GFXSetting.Bloom)
                {
                    if (bloom == null)
                    {
                        bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                        bloom.LoadGraphicsContent(device, true);
                    }
                    // Bloom writes its result straight into finalSurface. The StretchRectangle
                    // below is skipped in that case.
                    bloom.SetOutputSurface(finalSurface);
                    device.SetRenderTarget(0, renderSurface);
                }
                else
                {
                    device.SetRenderTarget(0, renderSurface);
                }

                // Clearing to black with depth 1.0 gives the ship an empty background every frame.
                device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, System.Drawing.Color.Black, 1.0f, 0);

                // The room is both the single ship at index 0 and the camera, so the renderer uses
                // this view-projection and Matrix.Identity as the world.
                renderer.RenderShips(device, shipToRender, 0, this, new Vector3(-0.5f, -0.5f, 0.0f), new Vector3(1, 1, 1), new Vector3(0.2f, 0.2f, 0.2f));

                if (GameSettings.GFXSetting.Bloom)
                {
                    bloom.Render(device);
                }

                device.SetRenderTarget(0, oldRender);
                device.DepthStencilSurface = depthSurface;

                // The surfaces fetched from the device are released once restored, so the
                // references taken at the start of this frame are not held.
                depthSurface.Dispose();
                oldRender.Dispose();

                if (!GameSettings.GFXSetting.Bloom)
                {
                    // renderSurface can be multisampled by the antialias setting, and a
                    // multisampled surface cannot be sampled as a texture. StretchRectangle
                    // therefore resolves it into level 0 of finalTexture.
                    device.StretchRectangle(renderSurface, new System.Drawing.Rectangle(0, 0, width, height), finalSurface, new System.Drawing.Rectangle(0, 0, width, height), TextureFilter.None);
                }
            }
        }

        public Texture RenderedTexture
        {
            get { return finalTexture; }
        }


        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: ShipDesignDisplayRoom - Start");

            if (loadAllContent)
            {
                if (GameSettings.GFXSetting.Bloom)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);

                }
            }

            // Created on every load, not only a full one, because default-pool resources do not
            // survive a device reset.
            finalTexture = new Texture(device, width, height, 1, Usage.RenderTarget, Format.X8R8G8B8, Pool.Default);
            finalSurface = finalTexture.GetSurfaceLevel(0);
            renderSurface = device.CreateRenderTarget(width, height, Format.X8R8G8B8, GameSettings.GFXSetting.Antialias, 0, false);
            // The depth surface uses the same antialias multisample type as renderSurface, which
            // Direct3D requires when the two are bound together.
            depthStencil = device.CreateDepthStencilSurface(width, height, DepthFormat.D16, GameSettings.GFXSetting.Antialias, 0, false);

            if (bloom != null)
            {
                bloom.LoadGraphicsContent(device, loadAllContent);
            }

            skybox.LoadGraphicsContent(device, loadAllContent);

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: ShipDesignDisplayRoom - Done");
        }


        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // Disposed whatever unloadAllContent is, matching their re-creation on every load.
            finalTexture.Dispose();
            finalSurface.Dispose();

            if (bloom != null)
            {
                bloom.UnloadGraphicsContent(unloadAllContent);

            }

            skybox.UnloadGraphicsContent(unloadAllContent);
            renderSurface.Dispose();
            depthStencil.Dispose();
        }


        public void StopRendering()
        {
        }

        #region ICamera Members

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
        #endregion

        #region IShip Members

        public Vector3 Position
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public RenderOptions RenderOption
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Returns the render ID chosen by Start, which the renderer uses as the key for mesh and
        /// texture data.
        /// </summary>
        public int ShipMeshID
        {
            get { return renderID; }
        }

        public Matrix World
        {
            get { return Matrix.Identity; }
        }

        #endregion

        #region IPickable Members

        public BoundingSphere BoundingSphere
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Visible
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public void SetContainingCell(Cell cell)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IComparable<IShip> Members

        public int CompareTo(IShip other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
