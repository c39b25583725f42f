using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;

namespace LostEmpire.NewStarmapStuff.Bloom {
    /// <summary>
    /// Runs the bloom post-process in four passes. The scene is copied, bright areas are extracted
    /// into a quarter-size target, blurred horizontally and then vertically, and finally combined
    /// with the copy into outputSurface.
    /// </summary>
    class BloomSM2 {
        //Declare our Shaders
        Sprite sprite;
        Effect bloomExtractEffect;
        Effect bloomCombineEffect;
        Effect gaussianBlurEffect;
        EffectHandle bloomThresholdHandle;
        EffectHandle[] handles = new EffectHandle[4];

        Texture resolveTarget;
        Surface realTarget;
        Texture renderTarget1;
        Texture renderTarget2;
        Surface resolveSurface;
        Surface targetSurface1;
        Surface targetSurface2;
        Surface outputSurface;
        // The bloom effect uses a couple of offscreen render targets. We could save a little bit of
        // memory by sharing a single render target between several different bloom components, but
        // keeping them separate makes it easier to tweak the settings by experimenting with the
        // different render targets.
        //
        // For values that dont change between frames, it's quicker to cache them in a member variable.
        //
        // These buffers are a quarter the size of the backbuffer, which is a tradeoff between performance
        // and blur quality. Using larger buffers means the blur requires more memory and pixel shader
        // power, but will produce smoother results. Smaller buffers run faster, but the lower resolution
        // poses more risk of aliasing.
        private int width;
        private int height;
        private Format format;
        
        /// <summary>
        /// Preset 5 is the default. Fields are read on every Render, so changing settings takes
        /// effect on the next frame.
        /// </summary>
        public BloomSettings settings = BloomSettings.PresetSettings[5];
        
        public BloomSM2(){
            width = 0;
            height = 0;
            format = Format.Unknown;
        }

        public BloomSM2(int width, int height, Format format) {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public void SetOutputSurface(Surface surface) {
            this.outputSurface = surface;
        }

        // Performs the bloom rendering operation. This leaves the final results in a
        // previously specified surface, so you can then continue rendering as
        // you would normally, without having to set any special render target.
        public void Render(Device device) {
            // Read before any pass rebinds render target 0, so this is the surface holding the
            // finished scene. The reference is released at the end of Render.
            realTarget = device.GetRenderTarget(0);

            bloomExtractEffect.SetValue(bloomThresholdHandle, settings.BloomThreshold);
            // A bound render target cannot be sampled, so the scene is copied into resolveTarget
            // first. The copy covers width by height, which is either the constructor size or the
            // backbuffer size.
            device.StretchRectangle(realTarget, new Rectangle(0, 0, width, height), resolveSurface, new Rectangle(0, 0, width, height), TextureFilter.None);
            
            // Pass 1: draw the scene into rendertarget 1, using a
            // shader that extracts only the brightest parts of the image.
            DrawFullscreenQuad(resolveTarget, targetSurface1, bloomExtractEffect, device);

            // Pass 2: draw from rendertarget 1 into rendertarget 2,
            // using a shader to apply a horizontal gaussian blur filter.
            SetBlurEffectParameters(1.0f / renderTarget1.GetLevelDescription(0).Width, 0);
            // The step is one texel of the quarter-size target, not of the screen. For example, a
            // 1280 wide backbuffer gives a 320 wide target and dx = 1/320.
            DrawFullscreenQuad(renderTarget1, targetSurface2, gaussianBlurEffect, device);

            // Pass 3: draw from rendertarget 2 back into rendertarget 1,
            // using a shader to apply a vertical gaussian blur filter.
            SetBlurEffectParameters(0, 1.0f / renderTarget1.GetLevelDescription(0).Height);
            // Both blur targets share one size, so renderTarget1's height also serves for sampling
            // renderTarget2.
            DrawFullscreenQuad(renderTarget2, targetSurface1, gaussianBlurEffect, device);

            // Pass 4: draw both rendertarget 1 and the original scene
            // image back into the main backbuffer, using a shader that
            // combines them to produce the final bloomed result.
            device.SetRenderTarget(0, outputSurface);

            // Handle slots 0 to 3 must stay in the order they are bound in LoadGraphicsContent.
            bloomCombineEffect.SetValue(handles[0], settings.BloomIntensity);
            bloomCombineEffect.SetValue(handles[1], settings.BaseIntensity);
            bloomCombineEffect.SetValue(handles[2], settings.BloomSaturation);
            bloomCombineEffect.SetValue(handles[3], settings.BaseSaturation);


            Viewport vp = device.Viewport;
            // The sprite puts the blurred image on stage 0, and the combine shader reads the
            // unblurred scene from stage 1.
            device.SetTexture(1, resolveTarget);
            // Drawing at viewport size stretches the quarter-size blur back up over the whole
            // output.
            DrawFullscreenQuad(renderTarget1, vp.Width, vp.Height, bloomCombineEffect, device);
            // Unbinding stops stage 1 from still holding resolveTarget for later draws.
            device.SetTexture(1, null);
            // Only the reference taken from GetRenderTarget is released. outputSurface stays
            // bound, so rendering continues there.
            realTarget.Dispose();
        }


        // Helper for drawing a texture into a rendertarget, using
        // a custom shader to apply postprocessing effects.
        private void DrawFullscreenQuad(Texture texture, Surface renderTarget, Effect effect, Device device) {
            device.SetRenderTarget(0, renderTarget);
            DrawFullscreenQuad(texture, renderTarget.Description.Width, renderTarget.Description.Height, effect, device);
        }

        // Helper for drawing a texture into a float rendertarget, using
        // a custom shader to apply filtering or postprocessing effects.
        private void DrawFullscreenQuad(Texture texture, int width, int height, Effect effect, Device device) {
            // The effect pass is begun after sprite.Begin so the shader's states apply to the
            // sprite's quad.
            sprite.Begin(0);
            effect.Begin(0);
            effect.BeginPass(0);

            // Draw the quad.
            sprite.Draw2D(texture, new Rectangle(0, 0, texture.GetLevelDescription(0).Width, texture.GetLevelDescription(0).Height),
        new SizeF(width, height),
        new PointF(0, 0),
        System.Drawing.Color.White);
            // The sprite batches Draw2D and submits at End, so End has to come before EndPass. The
            // quad would otherwise be drawn with no pass active.
            sprite.End();

            effect.EndPass();
            effect.End();
        }

        // Declares any resources used by the graphics device.
        public void LoadGraphicsContent(Device device, bool loadAllContent) {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: Bloom - Start");
            // True means first load. False means after a device reset, where the effects and
            // sprite survive and only need OnResetDevice. The Pool.Default textures below are
            // recreated in both cases.
            if (loadAllContent) {
                sprite = new Sprite(device);

                // Load the bloom effect.
                bloomExtractEffect = Effect.FromFile(device, "Content\\shaders\\Bloom\\BloomExtract.fx", null, null, ShaderFlags.None, null);
                bloomCombineEffect = Effect.FromFile(device, "Content\\shaders\\Bloom\\BloomCombine.fx", null, null, ShaderFlags.None, null);
                gaussianBlurEffect = Effect.FromFile(device, "Content\\shaders\\Bloom\\GaussianBlur.fx", null, null, ShaderFlags.None, null);

                //Bind handles etc.
                bloomThresholdHandle = bloomExtractEffect.GetParameter(null, "BloomThreshold");
                handles[0] = bloomCombineEffect.GetParameter(null, "BloomIntensity");
                handles[1] = bloomCombineEffect.GetParameter(null, "BaseIntensity");
                handles[2] = bloomCombineEffect.GetParameter(null, "BloomSaturation");
                handles[3] = bloomCombineEffect.GetParameter(null, "BaseSaturation");
                
            } else {
                //Update the states of the shaders
                bloomExtractEffect.OnResetDevice();
                bloomCombineEffect.OnResetDevice();
                gaussianBlurEffect.OnResetDevice();
                sprite.OnResetDevice();
            }
            // Create the surfaces and textures used by our post-processing effects.
            PresentParameters pp = device.PresentationParameters;
            // Zero width means the parameterless constructor was used, so the backbuffer size and
            // format are taken. Once set, these values are kept on later reloads.
            if (width == 0) {
                  width = pp.BackBufferWidth;
                  height = pp.BackBufferHeight;
  
                  format = pp.BackBufferFormat;
            }

            resolveTarget = new Texture(
                device,
                width,
                height,
                1,
                Usage.RenderTarget,
                format,
                Pool.Default
                );

            // Integer division rounds down. For example, 1022 / 4 gives 255.
            renderTarget1 = new Texture(
              device,
              width / 4,
              height / 4,
              1,
              Usage.RenderTarget,
              format,
              Pool.Default
              );

            renderTarget2 = new Texture(
                device,
                width / 4,
                height / 4,
                1,
                Usage.RenderTarget,
                format,
                Pool.Default
                );

            // Surface level 0 is cached so each pass can bind it without fetching it again.
            resolveSurface = resolveTarget.GetSurfaceLevel(0);
            targetSurface1 = renderTarget1.GetSurfaceLevel(0);
            targetSurface2 = renderTarget2.GetSurfaceLevel(0);
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: Bloom - Done");
        }


        // Unloads graphics resources.
        public void UnloadGraphicsContent(bool unloadAllContent) {
            if (unloadAllContent) {
                sprite.Dispose();
                // Each effect is disposed separately so one failure does not leak the other two.
                // Failures are only written to debug output.
                try {
                    bloomExtractEffect.Dispose();
                } catch (Exception e) {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
                try {
                    bloomCombineEffect.Dispose();
                } catch (Exception e) {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
                try {
                    gaussianBlurEffect.Dispose();
                } catch (Exception e) {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
            } else {
                // Counterpart of OnResetDevice in LoadGraphicsContent, called before the device is
                // reset.
                bloomCombineEffect.OnLostDevice();
                bloomExtractEffect.OnLostDevice();
                gaussianBlurEffect.OnLostDevice();
                sprite.OnLostDevice();
            }

            // Cleared on every unload, so SetOutputSurface must be called again before the next
            // Render.
            outputSurface = null;
            realTarget = null;
            renderTarget2.Dispose();
            renderTarget1.Dispose();
            resolveTarget.Dispose();
            

            targetSurface2.Dispose();
            targetSurface1.Dispose();
            resolveSurface.Dispose();
        }


        // Computes sample weightings and texture coordinate offsets
        // for one pass of a separable gaussian blur filter.
        private void SetBlurEffectParameters(float dx, float dy) {
            // Look up the sample weight and offset effect parameters.
            EffectHandle weightsParameter = gaussianBlurEffect.GetParameter(null, "SampleWeights");
            EffectHandle offsetsParameter = gaussianBlurEffect.GetParameter(null, "SampleOffsets");
            // Look up how many samples our gaussian blur effect supports.
            int sampleCount = (int)gaussianBlurEffect.GetParameterDescription(weightsParameter).Elements;

            // Create temporary arrays for computing our filter settings.
            float[] sampleWeights = new float[sampleCount];
            Vector4[] sampleOffsets = new Vector4[sampleCount];

            // The first sample always has a zero offset.
            sampleWeights[0] = ComputeGaussian(0);
            sampleOffsets[0] = new Vector4(0, 0, 0, 0);

            // Maintain a sum of all the weighting values.
            float totalWeights = sampleWeights[0];
            int i;
            float weight;
            float sampleOffset;
            Vector4 delta;
            // Add pairs of additional sample taps, positioned
            // along a line in both directions from the center.
            for (i = 0; i < sampleCount / 2; i++) {
                // Store weights for the positive and negative taps.
                weight = ComputeGaussian(i + 1);

                sampleWeights[i * 2 + 1] = weight;
                sampleWeights[i * 2 + 2] = weight;

                // Each weight is used by two taps, so it is counted twice in the sum.
                totalWeights += weight * 2;

                // To get the maximum amount of blurring from a limited number of
                // pixel shader samples, we take advantage of the bilinear filtering
                // hardware inside the texture fetch unit. If we position our texture
                // coordinates exactly halfway between two texels, the filtering unit
                // will average them for us, giving two samples for the price of one.
                // This allows us to step in units of two texels per sample, rather
                // than just one at a time. The 1.5 offset kicks things off by
                // positioning us nicely in between two texels.
                sampleOffset = i * 2 + 1.5f;

                // For example, with dx = 1/320, pair 0 sits 1.5 texels out and pair 2 sits 5.5
                // texels out, which is 5.5/320 in texture coordinates.
                delta = new Vector4(dx, dy, 0, 0) * sampleOffset;

                // Store texture coordinate offsets for the positive and negative taps.
                sampleOffsets[i * 2 + 1] = delta;

                sampleOffsets[i * 2 + 2] = -delta;

            }

            // Normalize the list of sample weightings, so they will always sum to one.
            for (i = 0; i < sampleWeights.Length; i++) {
                // After this the taps sum to one, so blurring neither brightens nor darkens the
                // image.
                sampleWeights[i] /= totalWeights;
            }

            // Tell the effect about our new filter settings.
            gaussianBlurEffect.SetValue(weightsParameter, sampleWeights);
            gaussianBlurEffect.SetValue(offsetsParameter, sampleOffsets);
        }


        // Helper computes a 1D gaussian distribution value for the given offset.
        private float ComputeGaussian(float n) {
            // The leading factor cancels out when the weights are normalized, so only the exponent
            // shapes the blur. For example, with theta = 4 and n = 2, exp(-4/32) ≈ 0.88.
            float theta = settings.BlurAmount;
            return (float)((1.0 / Math.Sqrt(2.0 * Math.PI * theta)) *
                           Math.Exp(-(n * n) / (2 * theta * theta)));
        }

    }
}
