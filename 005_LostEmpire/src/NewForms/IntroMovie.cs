/*
 * Game state whose constructor keeps only the framework reference and does not store the video
 * file name. Every GameState override has an empty body, so initializing, loading, drawing,
 * unloading and updating it do nothing.
 */
using Pollux.MDXEngine;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewForms
{
	class IntroMovie : GameState
	{
		#region Constructors
		private Framework framework;
		public IntroMovie(Framework framework, string videoFile)
		{
			this.framework = framework;
		}
		#endregion

		#region GameState-Interface
		public override void Initialize() { }
		
		public override void LoadGraphicsContent(bool loadAllContent, Device device) { }
		
		public override void Render(Device device, GameTime gameTime) { }
		
		public override void UnloadGraphicsContent(bool unloadAllContent) { }
		
		public override void Update(GameTime gameTime) { }
		#endregion
	}
}
