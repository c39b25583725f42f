/*
 * Hosts the particle test in the engine window. It suspends the graphics device while the window
 * is minimized, resumes it otherwise, and pushes the test state at start-up.
 */
using System;
using Pollux.MDXEngine;

namespace TestParticleSystem
{
	/// <summary>
	/// Summary description for GameForm.
	/// </summary>
	public class GameForm : Pollux.MDXEngine.Framework
	{
		public GameForm()
		{			
			DemoTitle = "Particle System Test";
			Resize += new EventHandler(GameForm_Resize);
		}

		private void GameForm_Resize(object sender, EventArgs e)
		{
			if(this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
			{
				GraphicsDeviceManager.SuspendDevice();
			}
			else
			{
				GraphicsDeviceManager.ResumeDevice();
			}
		}

		protected override void Initialize()
		{
			ParticleSystemTest test = new ParticleSystemTest(this);
			// The state is pushed before its Initialize runs.
			GameStateManager.PushState(test);			
			test.Initialize();
		}

		  
	}
}
