// Stands in for the studio engine's Pollux.MDXEngine.IGameState and GameState: a screen of the game
// that the GameStateManager initializes, loads, updates, renders and unloads. Only the current
// state gets input (through its inputBroadcaster), Update and Render.
using Microsoft.DirectX.Direct3D;

namespace Pollux.MDXEngine
{
    public interface IGameState
    {
        void Initialize();
        void LoadGraphicsContent(bool loadAllContent, Device device);
        void UnloadGraphicsContent(bool unloadAllContent);
        void Update(GameTime gameTime);
        void Render(Device device, GameTime gameTime);
    }

    public abstract class GameState : IGameState
    {
        protected InputBroadCaster inputBroadcaster = new InputBroadCaster();

        internal InputBroadCaster InputBroadcaster
        {
            get { return inputBroadcaster; }
        }

        public abstract void Initialize();
        public abstract void LoadGraphicsContent(bool loadAllContent, Device device);
        public abstract void UnloadGraphicsContent(bool unloadAllContent);
        public abstract void Update(GameTime gameTime);
        public abstract void Render(Device device, GameTime gameTime);
    }
}
