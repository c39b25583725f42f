/*
 * Renders one ship alone against a star skybox into an offscreen render target, optionally through
 * bloom, and hands the picture out as a texture. The class passes itself to the ship renderer both
 * as the only ship, with an identity world matrix, and as the camera supplying view and
 * projection. LoadGraphicsContent must run first, because it stores the device and creates the
 * surfaces. Start then picks a renderer and a camera, Update orbits the camera, and Render draws a
 * frame until Stop; RenderedTexture returns null while stopped.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;

using System.Drawing;

using Pollux.MDXEngine;

using Microsoft.DirectX;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.NewStarmapStuff.Bloom;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.Ships
{
    internal class ShipDisplayRoom : IShip, IPickable, ICamera
    {
        private Surface renderSurface;
        
        private Texture finalTexture;
        private Surface finalSurface;
        private Surface depthStencil;

        private AShipRenderer renderer;
        
        private bool running = false;
        private int renderID;

        private BloomSM2 bloom;
        private IRenderBank renderBank;

        private Skybox skybox = null;

        /// <summary>
        /// One-slot list, because the renderer takes a list; the constructor adds null so Start can
        /// assign index 0.
        /// </summary>
        private List<IShip> shipToRender = new List<IShip>(1);

        private Device device;

        private Matrix view,
            viewInverse,
            projection,
            viewProjection;

        private int width, height;


        public ShipDisplayRoom(IRenderBank renderBank, int width, int height)
        {
            this.renderBank = renderBank;
            this.width = width;
            this.height = height;

            shipToRender.Add(null);

            skybox = new Skybox(this, modBattleVars.dxResources.GetCubeTexture("starsbox.dds"), 500.0f);
        }

        public void Start(HullDesign hullDesign)
        {
            renderer = renderBank.GetShipRenderer(hullDesign);
            renderID = ShipRenderManager.CalculateRenderID(hullDesign.HullClass, hullDesign.Owner);

            shipToRender[0] = this;

            running = true;

            // Bloom may be created here with the device stored by LoadGraphicsContent, so that
            // call must come first.
            if (GameSettings.GFXSetting.Bloom == true)
            {
                if (bloom == null)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                    bloom.LoadGraphicsContent(device, true);
                }
                bloom.settings = BloomSettings.PresetSettings[3];
            }

            // 45 degree field of view, the aspect ratio of the target size, and a depth range of 1
            // to 1000.
            projection = Matrix.PerspectiveFovLH((float)System.Math.PI / 4.0f, (float)width / (float)height, 1f, 1000f);

            view = Matrix.LookAtLH(new Vector3(100, 50, 0), new Vector3(0, 0, 0), new Vector3(0, 1, 0));

            viewProjection = view * projection;

            viewInverse = Matrix.Invert(view);
        }
        public void Start(HullClasses hullClass, Player Owner)
        {
            renderer = renderBank.GetShipRenderer(hullClass, Owner.Race);
            renderID = ShipRenderManager.CalculateRenderID(hullClass, Owner);

            shipToRender[0] = this;

            running = true;

            if (GameSettings.GFXSetting.Bloom == true)
            {
                if (bloom == null)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                    bloom.LoadGraphicsContent(device, true);
                }
                bloom.settings = BloomSettings.PresetSettings[0];
            }

            projection = Matrix.PerspectiveFovLH((float)System.Math.PI / 4.0f, (float)width / (float)height, 1f, 1000f);

            // The camera looks straight down the Y axis, so up is X; a Y up vector would be
            // parallel to the view direction and leave LookAtLH degenerate.
            view = Matrix.LookAtLH(new Vector3(0, 40, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0));

            viewProjection = view * projection;

            viewInverse = Matrix.Invert(view);
        }

        public void Stop()
        {
            running = false;
        }

        public void Update(GameTime gameTime)
        {
            // Each call replaces the view set by Start with a camera orbiting the origin about 54
            // units away at 0.3 radians per second, one full circle in about 21 seconds.
            Vector3 cameraPos = new Vector3(0, 20, 50);
            cameraPos.TransformCoordinate(Matrix.RotationY(gameTime.TotalTime * 0.3f));

            view = Matrix.LookAtLH(cameraPos, new Vector3(0, 0, 0), new Vector3(0, 1, 0));

            viewProjection = view * projection;

            viewInverse = Matrix.Invert(view);
        }

        public void Render(Device device)
        {
            if (running == false)
                return;

            // The caller's render target and depth buffer are saved here and restored after
            // drawing into the offscreen surfaces.
            Surface previousDepthSurface = device.DepthStencilSurface;
            Surface previousRenderSurface = device.GetRenderTarget(0);

            if (GameSettings.GFXSetting.Bloom == true)
            {
                // Bloom is created lazily here as well, which covers the setting being switched on
                // after loading.
                if (bloom == null)
                {
                    bloom = new BloomSM2(width, height, Format.X8R8G8B8);
                    bloom.LoadGraphicsContent(device, true);
                }
                // Bloom is given finalSurface as its output, so its result lands in finalTexture.
                bloom.SetOutputSurface(finalSurface);
                device.SetRenderTarget(0, renderSurface);
            }
            else
            {
                device.SetRenderTarget(0, renderSurface);
            }

            // Enable Z-Buffering
            device.DepthStencilSurface = depthStencil;

            device.Clear(ClearFlags.ZBuffer | ClearFlags.Target, Color.Blue, 1.0f, 0);

            // Begin to render the skybox
            skybox.Render(device);

            renderer.RenderShips(device, shipToRender, 0, this, new Vector3(-0.884f, -0.381f, -0.272f), new Vector3(0.983f, 1f, 0.8781f), new Vector3(0, 0, 0));

            if (bloom != null)
            {
                bloom.Render(device);
            }

            device.SetRenderTarget(0, previousRenderSurface);
            device.DepthStencilSurface = previousDepthSurface;
    
            // Dispose releases these Surface objects returned by the getters; the surfaces
            // themselves stay bound to the device.
            previousDepthSurface.Dispose();
            previousRenderSurface.Dispose();

            // Without bloom, the possibly multisampled renderSurface is copied at the same size
            // into finalSurface, because only finalTexture is handed out.
            if (bloom == null)
                device.StretchRectangle(renderSurface, new Rectangle(0, 0, width, height), finalSurface, new Rectangle(0, 0, width, height), TextureFilter.None);
        }

        public Texture RenderedTexture
        {
            get
            {
                if (running == false)
                    return null;

                return finalTexture;
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: ShipDisplayRoom - Start");

            // Bloom is created here only on a full load; otherwise an existing one just reloads
            // its content below.
            if ((loadAllContent == true) && (GameSettings.GFXSetting.Bloom == true))
            {
                bloom = new BloomSM2(width, height, Format.X8R8G8B8);
            }

            // Default-pool resources must be released before the device is reset, and
            // UnloadGraphicsContent does that, so the two calls pair up.
            finalTexture = new Texture(device, width, height, 1, Usage.RenderTarget, Format.X8R8G8B8, Pool.Default);
            finalSurface = finalTexture.GetSurfaceLevel(0);

            // The colour and depth surfaces share the size and the antialias multisample setting,
            // as Direct3D requires of a render target and its depth buffer.
            renderSurface = device.CreateRenderTarget(width, height, Format.X8R8G8B8, GameSettings.GFXSetting.Antialias, 0, false);
            depthStencil = device.CreateDepthStencilSurface(width, height, DepthFormat.D16, GameSettings.GFXSetting.Antialias, 0, true);

            if (bloom != null)
                bloom.LoadGraphicsContent(device, loadAllContent);
            skybox.LoadGraphicsContent(device, loadAllContent);

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: ShipDisplayRoom - Done");
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // This relies on LoadGraphicsContent having run; bloom and skybox are unloaded but
            // kept for the next load.
            finalTexture.Dispose();
            finalSurface.Dispose();
            if (bloom != null)
                bloom.UnloadGraphicsContent(unloadAllContent);
            skybox.UnloadGraphicsContent(unloadAllContent);
            renderSurface.Dispose();
            depthStencil.Dispose();
        }

        #region IShip Members

        public void StopRendering()
        {
        }

        public Microsoft.DirectX.Matrix ViewProjection
        {
            get { return viewProjection; }
        }

        public Microsoft.DirectX.Matrix View
        {
            get { return view; }
        }

        public Microsoft.DirectX.Matrix Projection
        {
            get { return projection; }
        }

        public Microsoft.DirectX.Matrix ViewInverse
        {
            get { return viewInverse; }
        }

        public Microsoft.DirectX.Vector3 Position
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }


        public RenderOptions RenderOption
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int ShipMeshID
        {
            get { return renderID; }
        }


        public Microsoft.DirectX.Matrix World
        {
            // The ship sits at the origin, the point every camera here looks at.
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
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion


        #region IVolume Members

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
