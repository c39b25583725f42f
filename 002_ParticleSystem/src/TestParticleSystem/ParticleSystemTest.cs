/*
 * Interactive test state that registers named particle images, creates a renderer and a mesh, and
 * loads one template that key presses use to spawn emitters. Update polls input, steps the
 * particle system by a fixed amount unless paused, and updates the free-look camera. Render clears
 * the frame, draws the mesh at the latest emitter's world transform, then draws all particles.
 * Loading and unloading of graphics content is forwarded to the renderer, the particle system and
 * the mesh, in that order.
 */
using System;
using Pollux.MDXEngine;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX.Direct3D;
using Device = Microsoft.DirectX.Direct3D.Device;

namespace TestParticleSystem
{
	/// <summary>
	/// Summary description for ParticleSystemTest.
	/// </summary>
	internal class ParticleSystemTest : IGameState
	{
		private Framework framework;
		private InputManager input;
		private ParticleSystem.FreeLookCamera camera;

		private ParticleSystem.ParticleRenderer renderer;
		private ParticleSystem.ParticleEmitter emitter;
		private ParticleSystem.ParticleTemplate explosionTemplate;
		private ParticleSystem.ParticleTemplate template;

		private ParticleSystem.ParticleSystem particleSystem;
		private ParticleSystem.WeaponMesh testMesh;

		/// <summary>
		/// Stored by Update so that key-held events can scale camera movement by the last frame
		/// time.
		/// </summary>
		float elapsedTimeCamera;
		bool update = true;

		float rot;

		Random random = new Random();

        public ParticleSystemTest(Framework framework)
        {
			this.framework = framework;

			camera = new ParticleSystem.FreeLookCamera();
		}

		public void Initialize()
		{

			input = new InputManager((System.Windows.Forms.Form)framework);
			input.KeyDownEvent += new InputManager.KeyEvent(input_KeyDownEvent);
			input.KeyUpEvent += new InputManager.KeyEvent(input_KeyUpEvent);
			input.KeyPressedEvent += new InputManager.KeyEvent(input_KeyPressedEvent);
			input.MousePressedEvent += new InputManager.MouseEvent(input_MousePressedEvent);
			input.MouseDownEvent += new InputManager.MouseEvent(input_MouseDownEvent);

			particleSystem = new ParticleSystem.ParticleSystem();
			particleSystem.AddImage("fire", @"Pictures\Battleview\fire.png");
			// A sheet of 128x128 cells, using frames 0 through 63 in row-major order.
			particleSystem.AddImage("explosion", @"Pictures\Battleview\explosion.png", 128, 128, 0, 64);
			particleSystem.AddImage("flash", @"Pictures\Battleview\particle1.png");
			particleSystem.AddImage("shockwave", @"Pictures\Battleview\shockwave.png");
			particleSystem.AddImage("plasma", @"Pictures\Battleview\plasma.png");
			particleSystem.AddImage("laserImpact", @"Pictures\Battleview\laserImpact.png");
			particleSystem.AddImage("antimatter", @"Pictures\Battleview\antimatter.png");
			particleSystem.AddImage("flare", @"Pictures\Battleview\flare.png");
			particleSystem.AddImage("fire2", @"Pictures\Battleview\flare2.png");

			renderer = new ParticleSystem.ParticleRenderer(camera);
			
			testMesh = new ParticleSystem.WeaponMesh(@"Pivot.x", @"Laser.png", @"SelectionShaderMesh.fx");
			// Load returns null on failure, and that value is what the E and R keys then hand to
			// new emitters.
			explosionTemplate = ParticleSystem.ParticleTemplate.Load(@"Content\Battleview\ParticleEffects\BoostBlueWhite.pps");
		}

		private void input_MouseDownEvent(MouseButton mouseButton, SpecialKeys specialKeys)
		{
			camera.MouseDown(input.MouseX, input.MouseY);
		}

		private void input_MousePressedEvent(MouseButton mouseButton, SpecialKeys specialKeys)
		{
			camera.MousePressing(input.MouseX, input.MouseY);
		}

		private void input_KeyPressedEvent(Key key, SpecialKeys specialKeys)
		{
			// Movement is four times the last frame time per event. At 0.0167 seconds, that is
			// about 0.067 units.
			MoveCamera(key, elapsedTimeCamera*4);
		}

		private void MoveCamera(Key key, float elapsedTime)
		{
			if(key == Key.UpArrow)
			{
				camera.MoveForward(1 * elapsedTime);
			}
			else if(key == Key.DownArrow)
			{
				camera.MoveForward(-1 * elapsedTime);
			}

			if(key == Key.LeftArrow)
			{
				camera.MoveRight(-1 * elapsedTime);
			}
			else if(key == Key.RightArrow)
			{
				camera.MoveRight(1 * elapsedTime);
			}
		}

		private void input_KeyUpEvent(Key key, SpecialKeys specialKeys)
		{
		}

		private void input_KeyDownEvent(Key key, SpecialKeys specialKeys)
		{
			if(key == Key.U)
			{
				// U pauses and resumes the particle simulation; the camera still updates.
				update = !update;
			}
			if(key == Key.E)
			{
				// The field keeps only the newest emitter, and Render uses it to place the test
				// mesh.
				emitter = new ParticleSystem.ParticleEmitter(particleSystem, new Vector3(0,0,10), explosionTemplate);
			
				Matrix scale = Matrix.Scaling(10,10,10);
				emitter.SetScale(10);
				emitter.World = scale;
				// Each axis gets a uniform value in [-50, 50), because NextDouble lies in [0, 1).
				emitter.Position = new Vector3((float)(-50 + random.NextDouble()*100), (float)(-50 + random.NextDouble()*100), (float)(-50 + random.NextDouble()*100));
			}
			if(key == Key.R)
			{
				emitter = new ParticleSystem.ParticleEmitter(particleSystem, new Vector3(0,0,10), explosionTemplate);
			
				emitter.Scale = .2f;
			}
		}

		public void LoadGraphicsContent(bool loadAllContent, Device device)
		{
			renderer.LoadGraphicsContent(device, loadAllContent);
			particleSystem.LoadGraphicsContent(device, loadAllContent);
			testMesh.LoadGraphicsContent(device, loadAllContent);
		}

		public void Render(Device device, GameTime gameTime)
		{
			device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, System.Drawing.Color.Black, 1.0f, 1);
			device.BeginScene();

			if(emitter != null)
			{
				testMesh.Render(camera, emitter.World);
			}

			// Particles are drawn after the mesh, so their additive blend lands on the mesh
			// already in the frame.
			renderer.Render(device, particleSystem);

			device.EndScene();
			device.Present(); 
		}

		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			renderer.UnloadGraphicsContent(unloadAllContent); 
			particleSystem.UnloadGraphicsContent(unloadAllContent);
			testMesh.UnloadGraphicsContent(unloadAllContent);
		}

		public void Update(GameTime gameTime)
		{
			rot += gameTime.ElapsedTime;

			elapsedTimeCamera = gameTime.ElapsedTime;
			input.Update(); 
			// Escape ends the program through the framework.
			if(input.IsKeyDown(Key.Escape)) framework.Exit();

			if(update)
			{
				// The simulation advances by the same step whatever the real frame time, so its
				// apparent speed follows the frame rate.
				particleSystem.Update(0.01669737f); // game logic is updated at a constant timing
			}

			camera.Update();
		}
	}
}
