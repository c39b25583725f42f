/*
 * Runs an editor game state that shows one battle ship or one weapon shot in a 3D view and lets a
 * Windows Forms menu edit their particle effect slots, sounds and weapon settings. Initialize
 * builds the menu, the renderers and two property sets loaded from XML. It then hooks the menu's
 * events and computes a one-ship battle, so the ship has per-frame matrices to render with. Menu
 * handlers find the selected hull (race plus hull class) or weapon through the lists' selected
 * indices and write control values into the matching EmitterSlot; several of them then rebuild
 * emitters through RefreshShip or RefreshWeapon. Render draws into an offscreen target, which
 * bloom or a plain copy brings to the back buffer; Update advances camera, particles and the sound
 * listener. Left clicks place the selected slot on the mesh by ray picking, and Save writes both
 * property sets back to XML.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using ParticleSystem;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.NewStarmapStuff.Ships;
using LostEmpire.NewStarmapStuff.GalaxyRendering;
using LostEmpire.NewStarmapStuff.Bloom;

using GameUI;

namespace LostEmpire.Battleview
{
	/// <summary>
	/// Game state whose menu window owns its lifetime: closing the form pops the state. The
	/// handlers use the menu, managers and property sets that Initialize creates, so they rely on
	/// Initialize having run first.
	/// </summary>
	class ShipEditor : GameState
	{
		private const string savePath = "..\\..\\Content\\Battleview\\";

		private Framework framework;
		private Device device;
		/// <summary>
		/// Offscreen colour target with the back buffer's size and format and the configured
		/// antialias sample type; each frame is drawn here first.
		/// </summary>
		private Surface renderSurface;
		/// <summary>
		/// Depth-stencil surface matching renderSurface in size and sample type, set alongside it
		/// at the start of each Render.
		/// </summary>
		private Surface renderDepthStencil;
		/// <summary>
		/// Back buffer reference, kept as the bloom output or the StretchRectangle destination;
		/// disposed in UnloadGraphicsContent.
		/// </summary>
		private Surface backBuffer;
		/// <summary>
		/// Created only when bloom is enabled in the graphics settings, and each use checks that
		/// same setting.
		/// </summary>
		private BloomSM2 bloom;

		private FreeLookCamera freeLookCamera;

		private Skybox skyBox;
		private ShipRenderManager shipRenderManager;
		private StardustRenderer  stardustRenderer;

		/// <summary>
		/// Particle system taken from modInitiate; the ship's and the shot's emitters are created
		/// in it, and it is updated and drawn every frame.
		/// </summary>
		private ParticleSystem.ParticleSystem particleSystem;
		private ParticleRenderer particleRenderer;

		private ShipProperties shipProperties;
		/// <summary>
		/// Single-entry list holding displayedShip, in the form RenderShips takes.
		/// </summary>
		private System.Collections.Generic.List<IShip> shipsToRender;
		private RenderableShip displayedShip;

		private ShipEditorMenu menu;

		/// <summary>
		/// Marker mesh drawn at the selected ship slot's position and rotation while showPivot is
		/// on (toggled with P).
		/// </summary>
		private WeaponMesh pivot;
		private ParticleEffectManager particleEffectManager;

		private bool showPivot = true;
		private bool rotateShip = false;
		/// <summary>
		/// Time since the last E-key explosion; Render hides the ship while it is 3 or less.
		/// Starting at 3 keeps the ship hidden until the first Update has added elapsed time.
		/// </summary>
		private float explodeHideTick = 3;
		/// <summary>
		/// Cleared by UpdateControlsFromSelectedEffect while it copies a slot into the position and
		/// rotation boxes, so their ValueChanged handlers don't write back half-copied vectors.
		/// </summary>
		private bool updateEffectTransformations = true;

		/// <summary>
		/// Cast from the main tab index: tab 0 edits ships, tab 1 edits weapons.
		/// </summary>
		private enum EditorFocus { Ships, Weapons };
		private EditorFocus editorFocus = EditorFocus.Ships;

		/// <summary>
		/// Which of the hull's four slot lists boostList shows; the effectType combo is filled from
		/// these names, so its index casts back to this enum.
		/// </summary>
		private enum EffectType { Boost, Explosion, Static, WeaponPlacement };
		private EffectType selectedType = EffectType.Boost;

		private RenderableShot displayedWeapon;
		private WeaponProperties weaponProperties;
		private WeaponMeshManager weaponMeshManager;
		/// <summary>
		/// Recorder of the battle computed in Initialize; its frame count sets how many matrices
		/// RefreshShip builds and is passed to boostRenderer.Update.
		/// </summary>
		private BattleRecorder battle;
		private BoostRenderer boostRenderer;

		/// <summary>
		/// Current speed of the test shot along +Z; grows by Thrust times elapsed time, is capped
		/// at MaxSpeed and drops back to 0 at each reset.
		/// </summary>
		private float weaponSpeed = 0;
		private bool animateWeapons = false;
		/// <summary>
		/// Set by the fire-test button for a single flight: when the shot passes Z 150, both this
		/// flag and animateWeapons are cleared.
		/// </summary>
		private bool launchClicked = false;

		/// <summary>
		/// Which of the weapon's three slot lists weaponEffectList shows; cast from the
		/// weaponEffectType combo index.
		/// </summary>
		private enum WeaponEffectType { Emitter, Impact, Launch };
		private WeaponEffectType selectedWeaponEffectType = WeaponEffectType.Emitter;

		private string currentFile;
		private Race selectedRace;
		private LostEmpire.GameLogic.HullClasses selectedHullclass;

		public string CurrentFile
		{
			get
			{ return currentFile; }
			set
			{ currentFile = value; }
		}

		/// <summary>
		/// Setting it fetches the hull properties again for the new race with the current hull
		/// class and rebuilds the ship's emitters and matrices; before displayedShip exists, only
		/// the field changes.
		/// </summary>
		public Race SelectedRace
		{
			get
			{ return selectedRace; }
			set
			{
				selectedRace = value;
				if (displayedShip != null)
				{
					displayedShip.Race = selectedRace;
					displayedShip.Properties = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
					RefreshShip();
				}
			}
		}

		/// <summary>
		/// Works like SelectedRace, keyed on the hull class together with the current race.
		/// </summary>
		public LostEmpire.GameLogic.HullClasses SelectedHullclass
		{
			get
			{ return selectedHullclass; }
			set
			{ 
				selectedHullclass = value; 
				if (displayedShip != null)
				{
					displayedShip.HullClass = selectedHullclass;
					displayedShip.Properties = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
					RefreshShip();
				}
			}
		}

		/// <summary>
		/// Stores the framework only; all other setup waits for Initialize.
		/// </summary>
		public ShipEditor( Framework framework)
		{
			this.framework = framework;
		}

		/// <summary>
		/// Order matters here: the managers and both property sets must exist before InitializeGUI
		/// fills and hooks the controls. The hooks must exist before ResetFile selects the first
		/// race and hull class. The battle must exist before the final RefreshShip, because
		/// RefreshShip does nothing while battle is null.
		/// </summary>
		public override void Initialize()
		{
			menu = new ShipEditorMenu();
			menu.Show();
			menu.save.Click += new System.EventHandler(save_Click);
			// File/Exit closes the editor's window, and with it the editor, back to the state under it.
			menu.exitToolStripMenuItem.Click += delegate { menu.Close(); };
			// Closing the menu window by any means pops this state.
			menu.FormClosed += delegate { framework.GameStateManager.PopState(); };
			particleEffectManager = new ParticleEffectManager("Content\\Battleview\\ParticleEffects\\");

			menu.animateWeapons.CheckStateChanged += new EventHandler(animateWeapons_CheckStateChanged);
			menu.weaponFireTest.Click += new EventHandler(weaponFireTest_Click);

			freeLookCamera = new FreeLookCamera(GameSettings.GFXSetting.Width, GameSettings.GFXSetting.Height);

			inputBroadcaster.KeyDownEvent += new KeyEvent(InputManager_KeyDownEvent);
			inputBroadcaster.KeyPressedEvent += new KeyEvent(InputManager_KeyPressedEvent);
			inputBroadcaster.MouseDownEvent += new MouseEvent(InputManager_MouseDownEvent);
			inputBroadcaster.MousePressedEvent += new MouseEvent(InputManager_MousePressedEvent);

			skyBox = new Skybox(freeLookCamera, modBattleVars.dxResources.GetCubeTexture("spacebox.dds"), 13000);
			shipRenderManager = new ShipRenderManager(freeLookCamera);
			stardustRenderer = new StardustRenderer(freeLookCamera, modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "single starfog test.dds"), 1, 1);
			particleSystem = modInitiate.ParticleSystem;
			particleRenderer = new ParticleRenderer(freeLookCamera);

			shipProperties = new ShipProperties("Content\\Battleview\\Scales.txt");
			// Built from the ShipProperties that has only the scales file; the instance loaded
			// from XML below replaces it for all later lookups, and the race and hull setters then
			// reassign the ship's properties from that instance.
			displayedShip = new RenderableShip(particleEffectManager, shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal), selectedRace, selectedHullclass, BattleShip.ShipType.Normal, 0, 1.0f, 1.0f, null, null);
			shipsToRender = new System.Collections.Generic.List<IShip>();
			shipsToRender.Add(displayedShip);
			pivot = new WeaponMesh("Content\\Battleview\\Pivot.x", "Content\\Battleview\\Weapons\\Electronic.png", "Content\\Battleview\\Shaders\\SelectionShaderMesh.fx");

			weaponProperties = new WeaponProperties();
			weaponMeshManager = new WeaponMeshManager("Content\\Battleview\\Weapons\\", "Content\\Battleview\\Shaders\\SelectionShaderMesh.fx");

			// Just take first available mesh.
			string meshName = "Laser";
			foreach (string effect in weaponMeshManager.WeaponMeshes.Keys)
			{
				meshName = effect;
				break;
			}
			// Uses weapon effect 0 from a fresh WeaponProperties; weaponList_SelectedIndexChanged
			// later swaps in effects from the loaded set.
			displayedWeapon = new RenderableShot(particleEffectManager, weaponMeshManager.WeaponMeshes[meshName], weaponProperties.GetWeaponEffect(0), 0);

			// These loaded sets replace the instances used just above, so from here on every edit
			// goes into the objects that Save writes.
			shipProperties = ShipProperties.Load("Content\\Battleview\\ShipProperties.xml", "Content\\Battleview\\Scales.txt");
			weaponProperties = WeaponProperties.Load("Content\\Battleview\\WeaponProperties.xml");

			// Clears both slot-list selections so that no old index points into lists from the
			// replaced property sets.
			menu.boostList.SelectedIndex = -1;
			menu.weaponEffectList.SelectedIndex = -1;
			InitializeGUI(particleEffectManager);

			// The race and hull lists were just filled with nothing selected, so selecting index 0
			// raises their SelectedIndexChanged handlers, which set SelectedRace and
			// SelectedHullclass and refill the slot list. At this point battle is still null, so
			// the RefreshShip calls they trigger do nothing.
			ResetFile();

			// Silence is pushed as the music state only while the sound manager is active.
			if (SoundSystem.SoundManager.Active)
				SoundSystem.MusicManager.PushMusicState(Sound.MusicType.silence);

			/*******
			 * Fake battle for battleview model rendering
			 */
			modInitiate.players[0] = new GameLogic.Player(0, modInitiate.Sciences, GameLogic.RaceDescription.EmptyDescription);
			// Replaces the global game state with one player, one planetary system and a quad tree
			// spanning -30000 to 30000 on each axis before the battle is calculated.
			modInitiate.InitializeNumberOfSystems(1);
			modInitiate.Stars = new GameLogic.PlanetarySystem[1];
			modInitiate.Stars[0] = new GameLogic.PlanetarySystem(0);
			modInitiate.QuadTree = new QuadTree(new Vector3(-30000, -30000, -30000), new Vector3(30000, 30000, 30000), 2);


			GameLogic.Fleet tempFleet = new GameLogic.Fleet(0);
			GameLogic.HullDesign tempDesign = new GameLogic.HullDesign(LostEmpire.GameLogic.HullClasses.Scout, 0);
			GameLogic.Ship tempShip = new GameLogic.Ship(tempDesign, 0);
			tempFleet.AddShip(tempShip);
			GroundBattle tempGB;
			// One scout in a fleet against an empty fleet; only the resulting recorder is kept,
			// and the ground battle output is discarded.
			modInitiate.BattleCalculator.CalculateBattle(null, tempFleet, new GameLogic.Fleet(0), false, out battle, out tempGB);
			displayedShip.CalculateAllMatrices(battle);
			// Now that battle exists, this call actually builds the emitters and the per-frame
			// matrices.
			RefreshShip();
			boostRenderer = new BoostRenderer(freeLookCamera, "Content\\Battleview\\Other\\Boost.png");
		}

		/// <summary>
		/// Starts a single test flight: restarts the shot's emitters and sets launchClicked, so
		/// Render stops the animation once the shot passes Z 150. The animateWeapons checkbox is
		/// left as it was.
		/// </summary>
		private void weaponFireTest_Click(object sender, EventArgs e)
		{
			animateWeapons = true;
			launchClicked = true;
			displayedWeapon.StopEmitters();
			displayedWeapon.CreateEmitters(particleSystem);
		}

		/// <summary>
		/// With the checkbox on, emitters are created and Render loops the shot, recreating
		/// emitters after each impact; with it off, emitters stop and Render holds the shot at the
		/// origin.
		/// </summary>
		private void animateWeapons_CheckStateChanged(object sender, EventArgs e)
		{
			animateWeapons = menu.animateWeapons.Checked;
			if (animateWeapons)
				displayedWeapon.CreateEmitters(particleSystem);
			else
				displayedWeapon.StopEmitters();
		}

		private void save_Click(object sender, EventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Ship controls are filled and hooked before the weapon controls.
		/// DefaultWeaponControlsValues comes last, so selecting the first weapon effect type fires
		/// the handler hooked just before it.
		/// </summary>
		public void InitializeGUI(ParticleEffectManager effectManager)
		{
			SetUpControls(effectManager);
			HookEvents();

			SetUpWeaponControls();
			HookWeaponControls();
			DefaultWeaponControlsValues();
		}

		public override void LoadGraphicsContent(bool loadAllContent, Device device)
		{
			this.device = device;

			PresentParameters pp = device.PresentationParameters;
			// The offscreen target copies the back buffer's width, height and format, with the
			// antialias setting as its multisample type, so the final StretchRectangle copies
			// between rectangles of equal size.
			renderSurface = device.CreateRenderTarget(
				pp.BackBufferWidth,
				pp.BackBufferHeight,
				pp.BackBufferFormat,
				GameSettings.GFXSetting.Antialias,
				0, false);

			// In Direct3D 9 a depth-stencil surface must match the render target's size and
			// multisample type to be used with it; D24S8 gives 24 depth bits and 8 stencil bits.
			renderDepthStencil = device.CreateDepthStencilSurface(
				pp.BackBufferWidth,
				pp.BackBufferHeight,
				DepthFormat.D24S8,
				GameSettings.GFXSetting.Antialias,
				0, false);

			// GetBackBuffer hands back a referenced surface, which is disposed in
			// UnloadGraphicsContent.
			backBuffer = device.GetBackBuffer(0, 0, BackBufferType.Mono);

			skyBox.LoadGraphicsContent(device, loadAllContent);
			shipRenderManager.LoadGraphicsContent(device, loadAllContent);
			stardustRenderer.LoadGraphicsContent(device, loadAllContent);
			particleRenderer.LoadGraphicsContent(device, loadAllContent);
			pivot.LoadGraphicsContent(device, loadAllContent);
			weaponMeshManager.LoadGraphicsContent(device, loadAllContent);
			// The bloom object and the stardust mesh are created only on a full load; partial
			// reloads keep them and only reload their device content.
			if (loadAllContent)
			{
				if (GameSettings.GFXSetting.Bloom)
					bloom = new BloomSM2();

				stardustRenderer.BuildMesh(new Vector3(0, 0, 0), (int)(50), 5000, 5000, new Colour(60, 60, 60), false, false);
			}

			if (GameSettings.GFXSetting.Bloom)
				bloom.LoadGraphicsContent(device, loadAllContent);

			boostRenderer.LoadGraphicsContent(device, loadAllContent);
		}

		/// <summary>
		/// Mirrors LoadGraphicsContent. The three surfaces are disposed on every call, so Render
		/// must not run again until LoadGraphicsContent has recreated them.
		/// </summary>
		public override void UnloadGraphicsContent(bool unloadAllContent)
		{
			renderDepthStencil.Dispose();
			renderSurface.Dispose();
			backBuffer.Dispose();

			if (GameSettings.GFXSetting.Bloom)
				bloom.UnloadGraphicsContent(unloadAllContent);

			skyBox.UnloadGraphicsContent(unloadAllContent);
			shipRenderManager.UnloadGraphicsContent(unloadAllContent);
			stardustRenderer.UnloadGraphicsContent(unloadAllContent);
			particleRenderer.UnloadGraphicsContent(unloadAllContent);

			pivot.UnloadGraphicsContent(unloadAllContent);
			weaponMeshManager.UnloadGraphicsContent(unloadAllContent);
			boostRenderer.UnloadGraphicsContent(unloadAllContent);
		}

		/// <summary>
		/// While the right button is held, the free-look camera drags from the current mouse
		/// position; MouseDownEvent starts the drag.
		/// </summary>
		private void InputManager_MousePressedEvent(MouseButton mouseButton, SpecialKeys specialKeys)
		{
			switch (mouseButton)
			{
				case MouseButton.Right:
					freeLookCamera.MousePressing(framework.InputManager.MouseX,
						framework.InputManager.MouseY);
					break;
			}
		}

		/// <summary>
		/// A left click places the selected slot on the mesh under the cursor, on the ship or the
		/// weapon depending on the active tab; a right click starts a camera drag.
		/// </summary>
		private void InputManager_MouseDownEvent(MouseButton mouseButton, SpecialKeys specialKeys)
		{
			switch (mouseButton)
			{
				case MouseButton.Left:
					if (editorFocus == EditorFocus.Ships)
					{
						PickShip();
					}
					else
					{
						PickWeapon();
					}
					break;
				case MouseButton.Right:
					freeLookCamera.MouseDown(framework.InputManager.MouseX,
						framework.InputManager.MouseY);
					break;
			}
		}

		/// <summary>
		/// Held arrow keys move the camera 3 units per event, forward and back or right and left.
		/// </summary>
		private void InputManager_KeyPressedEvent(Microsoft.DirectX.DirectInput.Key key, SpecialKeys specialKeys)
		{
			switch (key)
			{
				case Microsoft.DirectX.DirectInput.Key.Up:
					freeLookCamera.MoveForward(3);
					break;
				case Microsoft.DirectX.DirectInput.Key.Down:
					freeLookCamera.MoveForward(-3);
					break;
				case Microsoft.DirectX.DirectInput.Key.Right:
					freeLookCamera.MoveRight(3);
					break;
				case Microsoft.DirectX.DirectInput.Key.Left:
					freeLookCamera.MoveRight(-3);
					break;
			}
		}

		/// <summary>
		/// Does nothing when there is no ship mesh for the current race and hull class or no
		/// selected slot. The hit point goes into the position boxes, whose handlers move the slot;
		/// UpdateControlsFromSelectedEffect then reads the slot back into all the boxes.
		/// </summary>
		public void PickShip()
		{
			Mesh mesh = shipProperties.GetMesh(selectedRace, selectedHullclass);
			if (mesh != null)
			{
				EmitterSlot boost = GetSelectedEffect();
				if (boost != null)
				{
					float scale = shipProperties.GetScale(selectedRace, selectedHullclass);
					PositionEffect(displayedShip, boost, freeLookCamera, mesh, framework.InputManager.MouseX, framework.InputManager.MouseY, scale);
					UpdateControlsFromSelectedEffect();
				}
			}
		}

		/// <summary>
		/// Needs a selected weapon whose mesh name is a key in the mesh manager, and a selected
		/// slot of the current weapon effect type. The weapon's Scale is passed so the pick happens
		/// in unscaled mesh space.
		/// </summary>
		public void PickWeapon()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null && weaponMeshManager.WeaponMeshes.ContainsKey(weapon.Mesh))
			{
				WeaponMesh weaponMesh = weaponMeshManager.WeaponMeshes[weapon.Mesh];
				Mesh mesh = weaponMesh.Mesh;
				if (mesh != null)
				{
					EmitterSlot weaponEffect = GetWeaponEffect();
					if (weaponEffect != null)
					{
						float scale = weapon.Scale;
						bool found = PickWeaponEffect(weaponEffect, freeLookCamera, mesh, framework.InputManager.MouseX, framework.InputManager.MouseY, scale);
					}
				}
			}
		}

		/// <summary>
		/// Keys that act once per press: E explodes the ship and restarts the hide timer, R or
		/// Space toggles rotateShip, S saves, L reloads both property sets from XML and P toggles
		/// the pivot marker.
		/// </summary>
		private void InputManager_KeyDownEvent(Microsoft.DirectX.DirectInput.Key key, SpecialKeys specialKeys)
		{
			switch (key)
			{
				case Microsoft.DirectX.DirectInput.Key.E:
					displayedShip.Explode(particleSystem);
					explodeHideTick = 0;
					break;
				case Microsoft.DirectX.DirectInput.Key.R:
				case Microsoft.DirectX.DirectInput.Key.Space:
					rotateShip = !rotateShip;
					break;
				case Microsoft.DirectX.DirectInput.Key.S:
					Save();
					break;
				case Microsoft.DirectX.DirectInput.Key.L:
					// Reloading replaces both property objects; the list selections are then
					// cleared so that no stale index points into the reloaded lists.
					shipProperties = ShipProperties.Load("Content\\Battleview\\ShipProperties.xml", "Content\\Battleview\\Scales.txt");
					weaponProperties = WeaponProperties.Load("Content\\Battleview\\WeaponProperties.xml");
					menu.boostList.SelectedIndex = -1;
					menu.weaponEffectList.SelectedIndex = -1;
					break;
				case Microsoft.DirectX.DirectInput.Key.P:
					showPivot = !showPivot;
					break;
			}
		}

		private void Save()
		{
			// Saves go to the project's Content, two directories up from the working folder
			// (bin\Debug), while Load reads Content relative to the working folder. Saved files
			// are therefore not what L reloads unless both paths point to the same place.
			shipProperties.Save("..\\..\\Content\\Battleview\\ShipProperties.xml");
			weaponProperties.Save("..\\..\\Content\\Battleview\\WeaponProperties.xml");
		}

		/// <summary>
		/// All scene drawing goes to renderSurface. With bloom on, the back buffer is cleared and
		/// set as bloom's output; without it, the surface is copied to the back buffer at the end.
		/// Present is called here, at the end of the state's own Render.
		/// </summary>
		public override void Render(Device device, GameTime gameTime)
		{
			if (GameSettings.GFXSetting.Bloom)
			{
				device.Clear(ClearFlags.Target, System.Drawing.Color.Black, 1.0f, 0);

				bloom.SetOutputSurface(backBuffer);
			}
			device.SetRenderTarget(0, renderSurface);
			device.DepthStencilSurface = renderDepthStencil;
			device.Clear(ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil, System.Drawing.Color.Black, 1.0f, 0);

			device.BeginScene();

			skyBox.Position = freeLookCamera.Position;
			skyBox.Render(device);
			device.RenderState.ZBufferEnable = true;
			device.RenderState.CullMode = Cull.CounterClockwise;

			stardustRenderer.Render(device, false);

			// The ship's matrix and update run every frame, even on the weapon tab; on the ship
			// tab its Update runs once more below.
			displayedShip.UpdateMatrix();
			displayedShip.Update();
			if (editorFocus == EditorFocus.Ships)
			{
				displayedShip.Update();
				// After E, explodeHideTick restarts at 0, so the ship stays hidden (Alive false)
				// until Update has added more than 3 of elapsed time; only then is it drawn with
				// the fixed light vectors.
				if (explodeHideTick > 3)
				{
					displayedShip.Alive = true;
					shipRenderManager.RenderShips(device, shipsToRender, new Vector3(-0.5f, -0.5f, 0), new Vector3(1, 1, 1), new Vector3(0.2f, 0.2f, 0.2f));
				}
				else
					displayedShip.Alive = false;
			}
			else
			{
				// The ship is kept not alive while the weapon tab is shown.
				displayedShip.Alive = false;

				displayedWeapon.Update();

				// Start and end of the test flight are fixed at the origin and Z 150, the same
				// distance at which the shot resets below.
				displayedWeapon.StartPosition = new Vector3(0, 0, 0);
				displayedWeapon.EndPosition = new Vector3(0, 0, 150);
				// Each frame the shot spins about Z and speeds up by Thrust times elapsed time,
				// capped at MaxSpeed, then moves by that speed per frame. For example, with Thrust
				// 20, elapsed 0.05 and MaxSpeed 2, speed goes 1, then 2 and stays there, so the
				// shot passes Z 150 on frame 76.
				if (animateWeapons || launchClicked)
				{
					displayedWeapon.ZRotate += gameTime.ElapsedTime * 3;
					weaponSpeed += displayedWeapon.Effect.Thrust * gameTime.ElapsedTime;
					if (weaponSpeed > displayedWeapon.Effect.MaxSpeed)
						weaponSpeed = displayedWeapon.Effect.MaxSpeed;
					displayedWeapon.Position += new Vector3(0, 0, 1) * weaponSpeed;
					// Past Z 150 the shot resets to the origin with speed 0 and explodes. A test
					// launch then clears both flags, while the looping mode recreates the emitters
					// for the next flight.
					if (displayedWeapon.Position.Z > 150)
					{
						displayedWeapon.Position = new Vector3(0, 0, 0);
						weaponSpeed = 0;
						displayedWeapon.Explode(particleSystem, true);
						if (launchClicked)
						{
							launchClicked = false;
							animateWeapons = false;
						}
						else
						{
							displayedWeapon.CreateEmitters(particleSystem);
						}
					}
				}
				else
				{
					// When not animating, the shot sits at rest at the origin.
					displayedWeapon.Position = new Vector3(0, 0, 0);
					weaponSpeed = 0;
				}
				displayedWeapon.Visible = true;
				displayedWeapon.Render(freeLookCamera, new Vector3(1, 0, 0), new Vector3(1,1,1), new Vector3(0,0,0));
			}

			particleRenderer.Render(device, particleSystem);

			if (showPivot)
			{
				EmitterSlot effect = GetSelectedEffect();
				if (effect != null)
				{
					// Set up pivot transform.
					// 1: First transform the effect using the matrix of the displayed ship to get the correct position on the ship.
					// 2: Create a rotation matrix using yaw/pich/roll from the effect so u can see the rotation as well.
					// 3: Create a transformation matrix using the translation from the transformed effect position.
					// Finaly render it :D

					Vector3 transformedPos = Vector3.TransformCoordinate(effect.Position, displayedShip.World);
					// Only the slot's position goes through the ship's world matrix; the pivot's
					// rotation comes from the slot's own angles alone (yaw from Rotation.Y, pitch
					// from X, roll from Z). The pivot follows the selected ship slot on both tabs.
					Matrix pivotMatrix = Matrix.RotationYawPitchRoll(effect.Rotation.Y, effect.Rotation.X, effect.Rotation.Z) * Matrix.Translation(transformedPos);
					pivot.Render(freeLookCamera, pivotMatrix, false, new Vector3(1, 1, 1), new Vector3(1, 1, 1), new Vector3(1, 1, 1));
				}
			}

			boostRenderer.Render(Matrix.Identity);

			if (GameSettings.GFXSetting.Bloom)
				bloom.Render(device);

			// Without bloom, StretchRectangle copies the whole offscreen surface to the back
			// buffer, which also resolves its multisampling.
			if (!GameSettings.GFXSetting.Bloom)
				device.StretchRectangle(
					renderSurface, new System.Drawing.Rectangle(0, 0, renderSurface.Description.Width, renderSurface.Description.Height),
					backBuffer, new System.Drawing.Rectangle(0, 0, renderSurface.Description.Width, renderSurface.Description.Height),
					TextureFilter.None);

			device.EndScene();
			device.Present();
		}

		/// <summary>
		/// Advances the hide timer, the camera, the boost renderer, the sound listener, the
		/// particles and the stardust, in that order.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			explodeHideTick += gameTime.ElapsedTime;

			shipRenderManager.Update(gameTime);
			freeLookCamera.Update();

			System.Collections.Generic.List<RenderableShip> tempShips = new System.Collections.Generic.List<RenderableShip>();
			tempShips.Add(displayedShip);

			// boostRenderer gets the ship in a list, together with the battle and its frame count.
			boostRenderer.Update(tempShips, battle, battle.Frames.Count);

			// Update sound
			SoundSystem.SoundManager.Listener.Position = new Microsoft.Xna.Framework.Vector3(freeLookCamera.ViewInverse.M41 * 100, freeLookCamera.ViewInverse.M42 * 100, freeLookCamera.ViewInverse.M43 * 100);
			// Forward is the camera's -Z view axis turned into world space by the inverse view
			// matrix. The position set above is row 4 of that matrix, the camera position, times
			// 100, copied into an XNA vector for the sound system.
			Vector3 direction = Vector3.TransformNormal(new Vector3(0, 0, -1), freeLookCamera.ViewInverse);
			SoundSystem.SoundManager.Listener.Forward = new Microsoft.Xna.Framework.Vector3(direction.X, direction.Y, direction.Z);

			particleSystem.Update(gameTime.ElapsedTime);
			stardustRenderer.Update(gameTime);
			InputManager inputManager = framework.InputManager;
			GameUI.MouseState mouseState = new MouseState(inputManager.IsMouseButtonDown(MouseButton.Left), inputManager.IsMouseButtonDown(MouseButton.Right), inputManager.IsMouseButtonDown(MouseButton.Middle), inputManager.MouseX, inputManager.MouseY, inputManager.Wheel);
		}

		/// <summary>
		/// Rebuilds the ship's emitters and replaces the matrices from CalculateAllMatrices with a
		/// straight run along Z. Does nothing until particleSystem, displayedShip and battle all
		/// exist, which is why calls made during Initialize before the battle have no effect.
		/// </summary>
		private void RefreshShip()
		{
			if (particleSystem != null && displayedShip != null && battle != null)
			{
				displayedShip.CreateEmitters(particleSystem);
				displayedShip.CalculateAllMatrices(battle);

				// Create 'matrices' to simulate the ship driving around
				if (displayedShip.Matrices != null)
				{
					displayedShip.Matrices.Clear();
					// One matrix per battle frame: z starts at Frames.Count + 1 and drops by 1
					// before each matrix, so frame i sits at z = Count - i. With 3 frames the ship
					// is at z 3, 2 and 1, moving toward -Z.
					Vector3 transformVector = new Vector3(0.0f, 0.0f, (float)(battle.Frames.Count + 1));
					Vector3 director = new Vector3(0.0f, 0.0f, -1.0f);
					for (int i = 0; i < battle.Frames.Count; ++i)
					{
						transformVector += director;
						// The hull's uniform scale goes on the diagonal and the translation into
						// row 4 (M41 to M43), where Direct3D's row-vector matrices keep it.
						Matrix wTemp = Matrix.Scaling(displayedShip.Properties.Scale, displayedShip.Properties.Scale, displayedShip.Properties.Scale);

						wTemp.M41 = transformVector.X;
						wTemp.M42 = transformVector.Y;
						wTemp.M43 = transformVector.Z;
						displayedShip.Matrices.Add(wTemp);
					}
				}
			}
		}

		/// <summary>
		/// Fills the weapon combos from the WeaponEffectType names, the particle effect names, the
		/// mesh names and the WeaponEffectMode names, so each combo index matches the enum value it
		/// is cast back to. The three sound boxes are hooked here, not in HookWeaponControls.
		/// </summary>
		private void SetUpWeaponControls()
		{
			menu.weaponEffectType.Items.Clear();
			foreach (string effect in System.Enum.GetNames(typeof(WeaponEffectType)))
				menu.weaponEffectType.Items.Add(effect);

			System.Collections.Generic.List<string> effects = particleEffectManager.Effects;
			menu.weaponEffect.Items.Clear();
			foreach (string effect in effects)
				menu.weaponEffect.Items.Add(effect);

			menu.weaponMesh.Items.Clear();
			foreach (string effect in weaponMeshManager.WeaponMeshes.Keys)
				menu.weaponMesh.Items.Add(effect);

			menu.weaponMode.Items.Clear();
			foreach (string effect in System.Enum.GetNames(typeof(WeaponEffectMode)))
				menu.weaponMode.Items.Add(effect);
			menu.weaponMode.SelectedIndex = 0;
			menu.weaponSoundLaunch.TextChanged += new System.EventHandler(weaponSoundLaunch_TextChanged);
			menu.weaponSoundFlight.TextChanged += new System.EventHandler(weaponSoundFlight_TextChanged);
			menu.weaponSoundImpact.TextChanged += new System.EventHandler(weaponSoundImpact_TextChanged);
		}

		/// <summary>
		/// Each sound box writes its text straight to the selected weapon; with no weapon selected,
		/// the edit is dropped.
		/// </summary>
		private void weaponSoundImpact_TextChanged(object sender, System.EventArgs e)
		{
			WeaponEffect effect = GetCurrentWeapon();
			if (effect != null)
				effect.ImpactSound = menu.weaponSoundImpact.Text;
		}

		private void weaponSoundFlight_TextChanged(object sender, System.EventArgs e)
		{
			WeaponEffect effect = GetCurrentWeapon();
			if (effect != null)
				effect.FlightSound = menu.weaponSoundFlight.Text;	
		}

		private void weaponSoundLaunch_TextChanged(object sender, System.EventArgs e)
		{
			WeaponEffect effect = GetCurrentWeapon();
			if (effect != null)
				effect.LaunchSound = menu.weaponSoundLaunch.Text;			
		}

		/// <summary>
		/// Selecting the first effect type raises weaponEffectType_SelectedIndexChanged, hooked
		/// just before; UpdateWeaponControls then fills the weapon list.
		/// </summary>
		private void DefaultWeaponControlsValues()
		{
			menu.weaponEffectType.SelectedIndex = 0;
			UpdateWeaponControls();
		}

		/// <summary>
		/// Every weapon control writes into whichever weapon or slot is selected at that moment;
		/// the three position boxes share one handler, and so do the three rotation boxes.
		/// </summary>
		private void HookWeaponControls()
		{
			menu.weaponEffectType.SelectedIndexChanged += new System.EventHandler(weaponEffectType_SelectedIndexChanged);
			menu.weaponEffectNew.Click += new System.EventHandler(weaponEffectNew_Click);
			menu.weaponEffectCopy.Click += new System.EventHandler(weaponEffectCopy_Click);
			menu.weaponEffectDelete.Click += new System.EventHandler(weaponEffectDelete_Click);

			menu.weaponList.SelectedIndexChanged += new System.EventHandler(weaponList_SelectedIndexChanged);
			menu.weaponNew.Click += new System.EventHandler(weaponNew_Click);
			menu.weaponDelete.Click += new System.EventHandler(weaponDelete_Click);

			menu.weaponName.TextChanged += new System.EventHandler(weaponName_TextChanged);
			menu.weaponGlow.CheckedChanged += new System.EventHandler(weaponGlow_CheckedChanged);
			menu.weaponTextureScrollSpeed.ValueChanged += new System.EventHandler(weaponTextureScrollSpeed_ValueChanged);
			menu.weaponMode.SelectedIndexChanged += new EventHandler(weaponMode_SelectedIndexChanged);

			menu.weaponEffectList.SelectedIndexChanged += new System.EventHandler(weaponEffectList_SelectedIndexChanged);
			menu.weaponEffect.SelectedIndexChanged += new System.EventHandler(weaponEffect_SelectedIndexChanged);
			menu.weaponMesh.SelectedIndexChanged += new EventHandler(weaponMesh_SelectedIndexChanged);

			menu.weaponEffectPositionX.ValueChanged += new System.EventHandler(weaponEffectPosition_ValueChanged);
			menu.weaponEffectPositionY.ValueChanged += new System.EventHandler(weaponEffectPosition_ValueChanged);
			menu.weaponEffectPositionZ.ValueChanged += new System.EventHandler(weaponEffectPosition_ValueChanged);
			menu.weaponEffectRotationX.ValueChanged += new System.EventHandler(weaponEffectRotation_ValueChanged);
			menu.weaponEffectRotationY.ValueChanged += new System.EventHandler(weaponEffectRotation_ValueChanged);
			menu.weaponEffectRotationZ.ValueChanged += new System.EventHandler(weaponEffectRotation_ValueChanged);
			menu.weaponEffectScale.ValueChanged += new System.EventHandler(weaponEffectScale_ValueChanged);
			menu.weaponScale.ValueChanged += new System.EventHandler(weaponScale_ValueChanged);
			menu.weaponThrust.ValueChanged += new System.EventHandler(weaponThrust_ValueChanged);
			menu.weaponMaxSpeed.ValueChanged += new EventHandler(weaponMaxSpeed_ValueChanged);
		}

		/// <summary>
		/// The NumericUpDown handlers narrow the decimal value to float and store it on the
		/// selected weapon; nothing happens when no weapon is selected.
		/// </summary>
		private void weaponTextureScrollSpeed_ValueChanged(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				NumericUpDown box = sender as NumericUpDown;
				weapon.ScrollTextureSpeed = (float)box.Value;
			}
		}

		private void weaponMaxSpeed_ValueChanged(object sender, EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				NumericUpDown box = sender as NumericUpDown;
				weapon.MaxSpeed = (float)box.Value;
			}
		}

		private void weaponThrust_ValueChanged(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				NumericUpDown box = sender as NumericUpDown;
				weapon.Thrust = (float)box.Value;
			}
		}

		/// <summary>
		/// The list index is cast to WeaponEffectMode, matching the names filled in by
		/// SetUpWeaponControls.
		/// </summary>
		private void weaponMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				ComboBox box = sender as ComboBox;
				weapon.Mode = (WeaponEffectMode)box.SelectedIndex;
			}
		}

		private void weaponGlow_CheckedChanged(object sender, EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				System.Windows.Forms.CheckBox box = sender as System.Windows.Forms.CheckBox;
				weapon.Glow = box.Checked;
			}
		}

		/// <summary>
		/// Renames the weapon and rewrites its entry in weaponList in place, so the list keeps its
		/// order.
		/// </summary>
		private void weaponName_TextChanged(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				System.Windows.Forms.TextBox box = sender as System.Windows.Forms.TextBox;
				weapon.Name = box.Text;
				menu.weaponList.Items[menu.weaponList.SelectedIndex] = weapon.Name;
			}
		}

		/// <summary>
		/// After removal the list is rebuilt and the last weapon is selected; with none left, the
		/// index is -1 and nothing is selected.
		/// </summary>
		private void weaponDelete_Click(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				weaponProperties.RemoveEffect(weapon);
				UpdateWeaponControls();
				menu.weaponList.SelectedIndex = menu.weaponList.Items.Count-1;
			}
		}

		private void weaponNew_Click(object sender, System.EventArgs e)
		{
			weaponProperties.AddEffect();
			// The mesh is set on the new weapon, the last entry. It is then selected in the
			// rebuilt list.
			WeaponEffect weapon = weaponProperties.GetWeaponEffect(weaponProperties.Effects.Count - 1);
			if (weapon != null)
				weapon.Mesh = weaponMeshManager.Effects[0];
			UpdateWeaponControls();
			menu.weaponList.SelectedIndex = menu.weaponList.Items.Count-1;
		}

		private void weaponScale_ValueChanged(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				NumericUpDown box = sender as NumericUpDown;
				weapon.Scale = (float)box.Value;
			}
		}

		private void weaponEffectScale_ValueChanged(object sender, System.EventArgs e)
		{
			ScaleWeaponEffect((float)menu.weaponEffectScale.Value);
		}

		/// <summary>
		/// A change in any one rotation box sends all three box values, so the slot always receives
		/// a full vector.
		/// </summary>
		private void weaponEffectRotation_ValueChanged(object sender, System.EventArgs e)
		{
			RotateWeaponEffect((float)menu.weaponEffectRotationX.Value, (float)menu.weaponEffectRotationY.Value, (float)menu.weaponEffectRotationZ.Value);
		}

		private void weaponEffectPosition_ValueChanged(object sender, System.EventArgs e)
		{
			PositionWeaponEffect((float)menu.weaponEffectPositionX.Value, (float)menu.weaponEffectPositionY.Value, (float)menu.weaponEffectPositionZ.Value);
		}

		/// <summary>
		/// The mesh name is stored even when no such mesh is loaded; the displayed shot only
		/// switches mesh when the name is a key in WeaponMeshes.
		/// </summary>
		private void weaponMesh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				ComboBox box = sender as ComboBox;
				weapon.Mesh = box.Text;
				if (weaponMeshManager.WeaponMeshes.ContainsKey(box.Text))
				{
					displayedWeapon.Mesh = weaponMeshManager.WeaponMeshes[weapon.Mesh];
				}
			}
		}

		/// <summary>
		/// After the slot list is refilled for the new type, its last entry is selected; an empty
		/// list gives index -1, which means no selection.
		/// </summary>
		private void weaponEffectType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box = sender as ComboBox;
			selectedWeaponEffectType = (WeaponEffectType)box.SelectedIndex;
			UpdateWeaponEffects();
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				switch (selectedWeaponEffectType)
				{
					case WeaponEffectType.Emitter:
						menu.weaponEffectList.SelectedIndex = weapon.Emitters.Count - 1;
						break;
					case WeaponEffectType.Impact:
						menu.weaponEffectList.SelectedIndex = weapon.Impacts.Count - 1;
						break;
					case WeaponEffectType.Launch:
						menu.weaponEffectList.SelectedIndex = weapon.Launches.Count - 1;
						break;
				}
			}
		}

		/// <summary>
		/// The combo's text, not its index, becomes the slot's particle template.
		/// </summary>
		private void weaponEffect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box = sender as ComboBox;
			SetWeaponEffect(box.Text);
		}

		private void weaponEffectList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateWeaponEffect();
		}

		/// <summary>
		/// Makes the chosen weapon the effect the test shot flies, then copies its values into the
		/// controls.
		/// </summary>
		private void weaponList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				displayedWeapon.Effect = weapon;

				UpdateWeaponEffects();
			}
		}

		private void weaponEffectDelete_Click(object sender, System.EventArgs e)
		{
			DeleteWeaponEffect();
		}

		private void weaponEffectCopy_Click(object sender, System.EventArgs e)
		{
			CopyWeaponEffect();
		}

		private void weaponEffectNew_Click(object sender, System.EventArgs e)
		{
			AddWeaponEffect();
		}

		/// <summary>
		/// Clearing weaponList leaves it with no selection, so the UpdateWeaponEffects call here
		/// looks up index -1; callers select an entry afterwards.
		/// </summary>
		private void UpdateWeaponControls()
		{
			menu.weaponList.Items.Clear();
			foreach (WeaponEffect effect in weaponProperties.Effects.Values)
				menu.weaponList.Items.Add(effect.Name);

			UpdateWeaponEffects();
			RefreshWeapon();
		}

		/// <summary>
		/// Copies every weapon field into its control; each write raises that control's handler,
		/// which stores the same value back on the weapon. The slot list is then refilled with the
		/// template names from the list that selectedWeaponEffectType picks, which clears its
		/// selection.
		/// </summary>
		private void UpdateWeaponEffects()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				menu.weaponName.Text = weapon.Name;
				// A float outside a box's Minimum to Maximum range makes the NumericUpDown Value
				// setter throw ArgumentOutOfRangeException.
				menu.weaponScale.Value = (decimal)weapon.Scale;
				menu.weaponMesh.Text = weapon.Mesh;
				menu.weaponGlow.Checked = weapon.Glow;
				menu.weaponTextureScrollSpeed.Value = (decimal)weapon.ScrollTextureSpeed;
				menu.weaponMode.SelectedIndex = (int)weapon.Mode;
				menu.weaponThrust.Value = (decimal)weapon.Thrust;
				menu.weaponMaxSpeed.Value = (decimal)weapon.MaxSpeed;
				menu.weaponSoundLaunch.Text = weapon.LaunchSound;
				menu.weaponSoundFlight.Text = weapon.FlightSound;
				menu.weaponSoundImpact.Text = weapon.ImpactSound;
				menu.weaponEffectList.Items.Clear();
				switch (selectedWeaponEffectType)
				{
					case WeaponEffectType.Emitter:
						foreach (EmitterSlot effect in weapon.Emitters)
							menu.weaponEffectList.Items.Add(effect.ParticleTemplate);
						break;
					case WeaponEffectType.Impact:
						foreach (EmitterSlot effect in weapon.Impacts)
							menu.weaponEffectList.Items.Add(effect.ParticleTemplate);
						break;
					case WeaponEffectType.Launch:
						foreach (EmitterSlot effect in weapon.Launches)
							menu.weaponEffectList.Items.Add(effect.ParticleTemplate);
						break;
				}
				RefreshWeapon();
			}
		}

		/// <summary>
		/// Shows the selected slot of the current type in the position, rotation, scale and
		/// template controls. Each position box write raises weaponEffectPosition_ValueChanged,
		/// which sends all three boxes to the slot, so after the third write the slot again holds
		/// exactly the values it had.
		/// </summary>
		private void UpdateWeaponEffect()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				int selected = menu.weaponEffectList.SelectedIndex;
				if (selected >= 0)
				{
					EmitterSlot effect = null;
					switch (selectedWeaponEffectType)
					{
						case WeaponEffectType.Emitter:
							effect = weapon.Emitters[selected];
							break;
						case WeaponEffectType.Impact:
							effect = weapon.Impacts[selected];
							break;
						case WeaponEffectType.Launch:
							effect = weapon.Launches[selected];
							break;
					}
					if (effect != null)
					{
						menu.weaponEffectPositionX.Value = (decimal)effect.Position.X;
						menu.weaponEffectPositionY.Value = (decimal)effect.Position.Y;
						menu.weaponEffectPositionZ.Value = (decimal)effect.Position.Z;
						menu.weaponEffectRotationX.Value = (decimal)effect.Rotation.X;
						menu.weaponEffectRotationY.Value = (decimal)effect.Rotation.Y;
						menu.weaponEffectRotationZ.Value = (decimal)effect.Rotation.Z;
						menu.weaponEffectScale.Value = (decimal)effect.Scale;
						menu.weaponEffect.Text = effect.ParticleTemplate;
					}
				}
			}			
		}

		/// <summary>
		/// Clears the file name and selects the first race and hull class, which raises their
		/// handlers and reloads the ship and the slot list.
		/// </summary>
		public void ResetFile()
		{
			CurrentFile = "";
			menu.race.SelectedIndex = 0;
			menu.hullClass.SelectedIndex = 0;
		}

		/// <summary>
		/// New slot at the origin with zero rotation and scale 1.
		/// </summary>
		private EmitterSlot CreateDefaultEffect(string name)
		{
			return new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 1, name);
		}

		/// <summary>
		/// Adds a default slot, using the first particle effect name, to whichever hull list
		/// selectedType picks, rebuilds the slot list and selects the new last entry. Needs at
		/// least one particle effect to exist.
		/// </summary>
		private void AddBoost()
		{
			HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
			EmitterSlot effect = CreateDefaultEffect(particleEffectManager.Effects[0]);
			switch (selectedType)
			{
				case EffectType.Boost:
					hull.Boosts.Add(effect);
					UpdateControls();
					menu.boostList.SelectedIndex = hull.Boosts.Count-1;
					break;
				case EffectType.Explosion:
					hull.Explosions.Add(effect);
					UpdateControls();
					menu.boostList.SelectedIndex = hull.Explosions.Count - 1;
					break;
				case EffectType.Static:
					hull.Statics.Add(effect);
					UpdateControls();
					menu.boostList.SelectedIndex = hull.Statics.Count - 1;
					break;
				case EffectType.WeaponPlacement:
					hull.WeaponFirePoints.Add(effect);
					UpdateControls();
					menu.boostList.SelectedIndex = hull.WeaponFirePoints.Count - 1;
					break;
			}
		}

		/// <summary>
		/// Removes the selected slot by its list index, rebuilds the list and selects the new last
		/// entry, or nothing when the list is empty.
		/// </summary>
		private void DeleteBoost()
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{
				HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
				switch (selectedType)
				{
					case EffectType.Boost:
						hull.Boosts.RemoveAt(menu.boostList.SelectedIndex);
						UpdateControls();
						menu.boostList.SelectedIndex = hull.Boosts.Count - 1;
						break;
					case EffectType.Explosion:
						hull.Explosions.RemoveAt(menu.boostList.SelectedIndex);
						UpdateControls();
						menu.boostList.SelectedIndex = hull.Explosions.Count - 1;
						break;
					case EffectType.Static:
						hull.Statics.RemoveAt(menu.boostList.SelectedIndex);
						UpdateControls();
						menu.boostList.SelectedIndex = hull.Statics.Count - 1;
						break;
					case EffectType.WeaponPlacement:
						hull.WeaponFirePoints.RemoveAt(menu.boostList.SelectedIndex);
						UpdateControls();
						menu.boostList.SelectedIndex = hull.WeaponFirePoints.Count - 1;
						break;
				}
			}
		}

		/// <summary>
		/// Appends a copy of the selected slot to the same list and selects the copy.
		/// </summary>
		private void CopyBoost()
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{
				HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
				switch (selectedType)
				{
					case EffectType.Boost:
						hull.Boosts.Add(boost.Copy());
						UpdateControls();
						menu.boostList.SelectedIndex = hull.Boosts.Count - 1;
						break;
					case EffectType.Explosion:
						hull.Explosions.Add(boost.Copy());
						UpdateControls();
						menu.boostList.SelectedIndex = hull.Explosions.Count - 1;
						break;
					case EffectType.Static:
						hull.Statics.Add(boost.Copy());
						UpdateControls();
						menu.boostList.SelectedIndex = hull.Statics.Count - 1;
						break;
					case EffectType.WeaponPlacement:
						hull.WeaponFirePoints.Add(boost.Copy());
						UpdateControls();
						menu.boostList.SelectedIndex = hull.WeaponFirePoints.Count - 1;
						break;
				}
			}
		}

		/// <summary>
		/// Maps boostList's index into the hull list chosen by selectedType. This works because
		/// UpdateControls fills boostList from that same list in the same order. Returns null when
		/// nothing is selected.
		/// </summary>
		private EmitterSlot GetSelectedEffect()
		{
			EmitterSlot effect = null;
			if (menu.boostList.SelectedIndex >= 0)
			{
				HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
				switch (selectedType)
				{
					case EffectType.Boost:
						effect = hull.Boosts[menu.boostList.SelectedIndex];
						break;
					case EffectType.Explosion:
						effect = hull.Explosions[menu.boostList.SelectedIndex];
						break;
					case EffectType.Static:
						effect = hull.Statics[menu.boostList.SelectedIndex];
						break;
					case EffectType.WeaponPlacement:
						effect = hull.WeaponFirePoints[menu.boostList.SelectedIndex];
						break;
				}
			}
			return effect;
		}
		
		/// <summary>
		/// Position, rotation and scale edits change the selected slot object in place, with no
		/// emitter rebuild; only a template change calls RefreshShip.
		/// </summary>
		private void PositionBoost(float posX, float posY, float posZ)
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{	
				boost.Position = new Vector3(posX, posY, posZ);
			}	
		}

		private void RotateBoost(float rotX, float rotY, float rotZ)
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{
				boost.Rotation = new Vector3(rotX, rotY, rotZ);
			}
		}

		private void ScaleBoost(float scale)
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{
				boost.Scale = scale;
			}
		}

		private void SetBoost(string particleEffect)
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{
				boost.ParticleTemplate = particleEffect;
				RefreshShip();
			}
		}

		/// <summary>
		/// Casts a pick ray from the mouse and moves it into the ship's local space with the
		/// inverse world matrix, so the hit point is in the same space as the slot positions. The
		/// direction is not normalized after the transform, but the hit distance is measured along
		/// that same vector, so origin plus direction times distance is still the hit point.
		/// Returns whether the mesh was hit.
		/// </summary>
		private bool PositionEffect(RenderableShip ship, EmitterSlot effect, ICamera camera, Mesh mesh, int mouseX, int mouseY, float scale)
		{
			IntersectInformation hit;
			Ray ray = Picking.CalculatePickRay(mouseX, mouseY, device.Viewport, camera);
			Matrix inverseShipWorld = ship.World;
			inverseShipWorld.Invert();
			Vector3 rayPosition = Vector3.TransformCoordinate(ray.Position, inverseShipWorld);
			Vector3 rayDirection = Vector3.TransformNormal(ray.Direction, inverseShipWorld);

			if (mesh.Intersect(rayPosition, rayDirection, out hit))
			{
				Vector3 hitposition = rayPosition + rayDirection * hit.Dist;

				menu.boostPositionX.Value = (decimal)hitposition.X;
				menu.boostPositionY.Value = (decimal)hitposition.Y;
				menu.boostPositionZ.Value = (decimal)hitposition.Z;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The race combo gets nine entries from GetRaceFromIndex 0 to 8, and
		/// race_SelectedIndexChanged maps the index back the same way. The hull class and effect
		/// type combos are filled from enum names, and their indices are cast back to those enums.
		/// </summary>
		private void SetUpControls(ParticleEffectManager effectManager)
		{
			menu.race.Items.Clear();
			for (int i = 0; i < 9; ++i)
				menu.race.Items.Add(ShipProperties.GetRaceFromIndex(i).ToString());

			menu.hullClass.Items.Clear();
			foreach (string effect in System.Enum.GetNames(typeof(LostEmpire.GameLogic.HullClasses)))
				menu.hullClass.Items.Add(effect);

			System.Collections.Generic.List<string> effects = effectManager.Effects;
			menu.boostEffect.Items.Clear();
			foreach (string effect in effects)
				menu.boostEffect.Items.Add(effect);

			menu.effectType.Items.Clear();
			foreach (string effect in System.Enum.GetNames(typeof(EffectType)))
				menu.effectType.Items.Add(effect);
			// The first effect type is selected before HookEvents runs, so no handler fires here.
			menu.effectType.SelectedIndex = 0;
		}

		private void HookEvents()
		{
			menu.mainTab.SelectedIndexChanged += new System.EventHandler(mainTab_SelectedIndexChanged);
			menu.race.SelectedIndexChanged += new System.EventHandler(race_SelectedIndexChanged);
			menu.hullClass.SelectedIndexChanged += new System.EventHandler(hullClass_SelectedIndexChanged);

			menu.boostNew.Click += new System.EventHandler(boostNew_Click);
			menu.boostDelete.Click += new System.EventHandler(boostDelete_Click);
			menu.boostCopy.Click += new System.EventHandler(boostCopy_Click);

			menu.boostEffect.TextChanged += new System.EventHandler(boostEffect_TextChanged);

			menu.boostScale.ValueChanged += new System.EventHandler(boostScale_ValueChanged);
			menu.boostRotationX.ValueChanged += new System.EventHandler(boostRotation_ValueChanged);
			menu.boostRotationY.ValueChanged += new System.EventHandler(boostRotation_ValueChanged);
			menu.boostRotationZ.ValueChanged += new System.EventHandler(boostRotation_ValueChanged);
			menu.boostPositionX.ValueChanged += new System.EventHandler(boostPosition_ValueChanged);
			menu.boostPositionY.ValueChanged += new System.EventHandler(boostPosition_ValueChanged);
			menu.boostPositionZ.ValueChanged += new System.EventHandler(boostPosition_ValueChanged);

			menu.boostList.SelectedIndexChanged += new System.EventHandler(boostList_SelectedIndexChanged);
			menu.effectType.SelectedIndexChanged += new System.EventHandler(effectType_SelectedIndexChanged);

			menu.shipEngineSound.TextChanged += new EventHandler(shipEngineSound_TextChanged);
			menu.shipExplodeSound.TextChanged +=new EventHandler(shipExplodeSound_TextChanged);

			menu.engineSoundRefresh.Click +=new EventHandler(engineSoundRefresh_Click);
		}

		private void engineSoundRefresh_Click(object sender, EventArgs e)
		{
			RefreshShip();
		}

		/// <summary>
		/// The ship sound boxes write straight into the current hull's properties; UpdateControls
		/// writes the stored values back into the boxes whenever the hull changes.
		/// </summary>
		private void shipExplodeSound_TextChanged(object sender, EventArgs e)
		{
			HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
			hull.ExplodeSound = menu.shipExplodeSound.Text;
		}

		private void shipEngineSound_TextChanged(object sender, EventArgs e)
		{
			HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
			hull.EngineSound = menu.shipEngineSound.Text;
		}

		/// <summary>
		/// Switching to the weapon tab removes the ship and recreates the shot's emitters;
		/// switching back stops them and rebuilds the ship.
		/// </summary>
		private void mainTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			TabControl box = sender as TabControl;
			editorFocus = (EditorFocus)box.SelectedIndex;
			if (editorFocus == EditorFocus.Weapons)
			{
				displayedShip.Remove();
				RefreshWeapon();
			}
			else
			{
				displayedWeapon.StopEmitters();
				RefreshShip();
			}
		}

		/// <summary>
		/// Changing the slot type refills boostList, which drops its selection.
		/// </summary>
		private void effectType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box = sender as ComboBox;
			selectedType = (EffectType)box.SelectedIndex;
			UpdateControls();
		}

		private void boostList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControlsFromSelectedEffect();
		}

		/// <summary>
		/// Copies the selected slot into the controls. Template and scale are written while the
		/// guard is still set, so their handlers store the same values back, and the template write
		/// also rebuilds the ship. Position and rotation are written with the guard cleared, so
		/// their half-copied vectors never reach the slot.
		/// </summary>
		private void UpdateControlsFromSelectedEffect()
		{
			EmitterSlot boost = GetSelectedEffect();
			if (boost != null)
			{
				menu.boostEffect.Text = boost.ParticleTemplate;
				menu.boostScale.Value = (decimal)boost.Scale;
				updateEffectTransformations = false;
				menu.boostPositionX.Value = (decimal)boost.Position.X;
				menu.boostPositionY.Value = (decimal)boost.Position.Y;
				menu.boostPositionZ.Value = (decimal)boost.Position.Z;
				menu.boostRotationX.Value = (decimal)boost.Rotation.X;
				menu.boostRotationY.Value = (decimal)boost.Rotation.Y;
				menu.boostRotationZ.Value = (decimal)boost.Rotation.Z;
				updateEffectTransformations = true;
			}
		}

		private void boostPosition_ValueChanged(object sender, System.EventArgs e)
		{
			if (updateEffectTransformations)
				PositionBoost((float)menu.boostPositionX.Value, (float)menu.boostPositionY.Value, (float)menu.boostPositionZ.Value);
		}

		private void boostRotation_ValueChanged(object sender, System.EventArgs e)
		{
			if (updateEffectTransformations)
				RotateBoost((float)menu.boostRotationX.Value, (float)menu.boostRotationY.Value, (float)menu.boostRotationZ.Value);
		}

		/// <summary>
		/// Scale has no guard flag, so every write to this box, by the user or by code, goes
		/// straight to the slot.
		/// </summary>
		private void boostScale_ValueChanged(object sender, System.EventArgs e)
		{
			NumericUpDown box = sender as NumericUpDown;
			ScaleBoost((float)box.Value);
		}

		private void boostEffect_TextChanged(object sender, System.EventArgs e)
		{
			ComboBox box = sender as ComboBox;
			SetBoost(box.Text);
		}

		private void boostCopy_Click(object sender, System.EventArgs e)
		{
			CopyBoost();
		}

		private void boostDelete_Click(object sender, System.EventArgs e)
		{
			DeleteBoost();
		}

		private void boostNew_Click(object sender, System.EventArgs e)
		{
			AddBoost();
		}

		/// <summary>
		/// The list index is cast to HullClasses; this matches when the enum's values run 0, 1, 2
		/// and so on, since the list is filled from its names.
		/// </summary>
		private void hullClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box = sender as ComboBox;

			SelectedHullclass = (LostEmpire.GameLogic.HullClasses)box.SelectedIndex;
			UpdateControls();
		}

		/// <summary>
		/// The race comes from the same index-to-race mapping used to fill the list; the setter
		/// rebuilds the ship before UpdateControls refills the slot list.
		/// </summary>
		private void race_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box = sender as ComboBox;

			SelectedRace = ShipProperties.GetRaceFromIndex(box.SelectedIndex);
			UpdateControls();
		}

		/// <summary>
		/// Refreshes the sound boxes, refills boostList from the current hull's list for
		/// selectedType and rebuilds the ship. Refilling drops the list selection, so callers that
		/// want one set it afterwards.
		/// </summary>
		private void UpdateControls()
		{
			HullClassProperties hull = shipProperties.GetProperties(selectedRace, selectedHullclass, BattleShip.ShipType.Normal);
			menu.shipEngineSound.Text = hull.EngineSound;
			menu.shipExplodeSound.Text = hull.ExplodeSound;
			menu.boostList.Items.Clear();
			switch (selectedType)
			{
				case EffectType.Boost:
					foreach (EmitterSlot effect in hull.Boosts)
						menu.boostList.Items.Add(effect.ParticleTemplate);
					break;
				case EffectType.Explosion:
					foreach (EmitterSlot effect in hull.Explosions)
						menu.boostList.Items.Add(effect.ParticleTemplate);
					break;
				case EffectType.Static:
					foreach (EmitterSlot effect in hull.Statics)
						menu.boostList.Items.Add(effect.ParticleTemplate);
					break;
				case EffectType.WeaponPlacement:
					foreach (EmitterSlot effect in hull.WeaponFirePoints)
						menu.boostList.Items.Add(effect.ParticleTemplate);
					break;
			}
			RefreshShip();
		}

		/// <summary>
		/// Looks up the weapon by weaponList's index; every caller checks the result for null.
		/// </summary>
		private WeaponEffect GetCurrentWeapon()
		{
			return weaponProperties.GetWeaponEffect(menu.weaponList.SelectedIndex);
		}

		private EmitterSlot CreateDefaultWeaponEffect()
		{
			return new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 1, particleEffectManager.Effects[0]);
		}

		/// <summary>
		/// Returns the slot at weaponEffectList's index in the list that selectedWeaponEffectType
		/// picks, or null when nothing is selected or the index is past the end.
		/// </summary>
		private EmitterSlot GetWeaponEffect()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				switch (selectedWeaponEffectType)
				{
					case WeaponEffectType.Emitter:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Emitters.Count-1)
							return weapon.Emitters[menu.weaponEffectList.SelectedIndex];
						break;
					case WeaponEffectType.Impact:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Impacts.Count-1)
							return weapon.Impacts[menu.weaponEffectList.SelectedIndex];
						break;
					case WeaponEffectType.Launch:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Launches.Count-1)
							return weapon.Launches[menu.weaponEffectList.SelectedIndex];
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a default slot to the current type's list, refills the list and selects the new
		/// last entry; the emitters are recreated even when no weapon is selected.
		/// </summary>
		private void AddWeaponEffect()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				switch (selectedWeaponEffectType)
				{
					case WeaponEffectType.Emitter:
						weapon.Emitters.Add(CreateDefaultWeaponEffect());
						UpdateWeaponEffects();
						menu.weaponEffectList.SelectedIndex = weapon.Emitters.Count-1;
						break;
					case WeaponEffectType.Impact:
						weapon.Impacts.Add(CreateDefaultWeaponEffect());
						UpdateWeaponEffects();
						menu.weaponEffectList.SelectedIndex = weapon.Impacts.Count - 1;
						break;
					case WeaponEffectType.Launch:
						weapon.Launches.Add(CreateDefaultWeaponEffect());
						UpdateWeaponEffects();
						menu.weaponEffectList.SelectedIndex = weapon.Launches.Count - 1;
						break;
				}
			}
			RefreshWeapon();
		}

		/// <summary>
		/// Removes the selected slot only when its index is in range, then selects the new last
		/// entry, or nothing if the list is now empty.
		/// </summary>
		private void DeleteWeaponEffect()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				switch (selectedWeaponEffectType)
				{
					case WeaponEffectType.Emitter:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Emitters.Count - 1)
						{
							weapon.Emitters.RemoveAt(menu.weaponEffectList.SelectedIndex);
							UpdateWeaponEffects();
							menu.weaponEffectList.SelectedIndex = weapon.Emitters.Count - 1;
						}
						break;
					case WeaponEffectType.Impact:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Impacts.Count - 1)
						{
							weapon.Impacts.RemoveAt(menu.weaponEffectList.SelectedIndex);
							UpdateWeaponEffects();
							menu.weaponEffectList.SelectedIndex = weapon.Impacts.Count - 1;
						}
						break;
					case WeaponEffectType.Launch:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Launches.Count - 1)
						{
							weapon.Launches.RemoveAt(menu.weaponEffectList.SelectedIndex);
							UpdateWeaponEffects();
							menu.weaponEffectList.SelectedIndex = weapon.Launches.Count - 1;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Appends a copy of the selected slot to the same list and selects the copy.
		/// </summary>
		private void CopyWeaponEffect()
		{
			WeaponEffect weapon = GetCurrentWeapon();
			if (weapon != null)
			{
				switch (selectedWeaponEffectType)
				{
					case WeaponEffectType.Emitter:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Emitters.Count - 1)
						{
							EmitterSlot copy = weapon.Emitters[menu.weaponEffectList.SelectedIndex].Copy();
							weapon.Emitters.Add(copy);
							UpdateWeaponEffects();
							menu.weaponEffectList.SelectedIndex = weapon.Emitters.Count - 1;
						}
						break;
					case WeaponEffectType.Impact:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Impacts.Count - 1)
						{
							EmitterSlot copy = weapon.Impacts[menu.weaponEffectList.SelectedIndex].Copy();
							weapon.Impacts.Add(copy);
							UpdateWeaponEffects();
							menu.weaponEffectList.SelectedIndex = weapon.Impacts.Count - 1;
						}
						break;
					case WeaponEffectType.Launch:
						if (menu.weaponEffectList.SelectedIndex >= 0 && menu.weaponEffectList.SelectedIndex <= weapon.Launches.Count - 1)
						{
							EmitterSlot copy = weapon.Launches[menu.weaponEffectList.SelectedIndex].Copy();
							weapon.Launches.Add(copy);
							UpdateWeaponEffects();
							menu.weaponEffectList.SelectedIndex = weapon.Launches.Count - 1;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Weapon slot edits change the selected slot in place; only a template change recreates
		/// the shot's emitters.
		/// </summary>
		private void PositionWeaponEffect(float posX, float posY, float posZ)
		{
			EmitterSlot weaponEffect = GetWeaponEffect();
			if (weaponEffect != null)
			{
				weaponEffect.Position = new Vector3(posX, posY, posZ);
			}
		}

		private void RotateWeaponEffect(float rotX, float rotY, float rotZ)
		{
			EmitterSlot weaponEffect = GetWeaponEffect();
			if (weaponEffect != null)
			{
				weaponEffect.Rotation = new Vector3(rotX, rotY, rotZ);
			}
		}

		private void ScaleWeaponEffect(float scale)
		{
			EmitterSlot weaponEffect = GetWeaponEffect();
			if (weaponEffect != null)
			{
				weaponEffect.Scale = scale;
			}
		}

		private void SetWeaponEffect(string particleEffect)
		{
			EmitterSlot weaponEffect = GetWeaponEffect();
			if (weaponEffect != null)
			{
				weaponEffect.ParticleTemplate = particleEffect;
				RefreshWeapon();
			}
		}
		
		/// <summary>
		/// The ray origin is divided by the weapon's scale to reach the unscaled mesh, while the
		/// direction keeps its length, so the hit point is the scaled origin plus direction times
		/// distance. For example, scale 2 turns origin (0, 0, -100) into (0, 0, -50). No world
		/// matrix is applied here, and a scale of 0 makes the factor infinite.
		/// </summary>
		private bool PickWeaponEffect(EmitterSlot effect, ICamera camera, Mesh mesh, int mouseX, int mouseY, float scale)
		{
			IntersectInformation hit;
			Ray ray = Picking.CalculatePickRay(mouseX, mouseY, device.Viewport, camera);
			if (mesh.Intersect(ray.Position * (1/scale), ray.Direction, out hit))
			{
				Vector3 hitposition = (ray.Position * (1 / scale)) + (ray.Direction * hit.Dist);
				menu.weaponEffectPositionX.Value = (decimal)hitposition.X;
				menu.weaponEffectPositionY.Value = (decimal)hitposition.Y;
				menu.weaponEffectPositionZ.Value = (decimal)hitposition.Z;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Recreates the test shot's emitters from its current effect; does nothing until both the
		/// particle system and the shot exist.
		/// </summary>
		private void RefreshWeapon()
		{
			if (particleSystem != null && displayedWeapon != null)
			{
				displayedWeapon.CreateEmitters(particleSystem);
			}
		}
	}
}
