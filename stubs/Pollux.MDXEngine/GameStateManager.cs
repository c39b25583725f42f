// Stands in for the studio engine's Pollux.MDXEngine.GameStateManager: a stack of game states. A
// state that enters the stack gets Initialize() and LoadGraphicsContent(true, device); one that
// leaves it gets UnloadGraphicsContent(true). The top state is the current one.
using System.Collections.Generic;

namespace Pollux.MDXEngine
{
    public class GameStateManager
    {
        private readonly GraphicsManager graphicsManager;
        private readonly List<IGameState> states = new List<IGameState>();

        internal GameStateManager(GraphicsManager graphicsManager)
        {
            this.graphicsManager = graphicsManager;
        }

        /// <summary>Puts a state over the current one, which stays loaded underneath.</summary>
        public void PushState(IGameState state)
        {
            states.Add(state);
            state.Initialize();
            state.LoadGraphicsContent(true, graphicsManager.Device);
        }

        /// <summary>Removes the current state; the one underneath becomes current again.</summary>
        public void PopState()
        {
            IGameState state = GetCurrentState();
            if (state == null)
                return;
            states.RemoveAt(states.Count - 1);
            state.UnloadGraphicsContent(true);
        }

        /// <summary>Replaces the current state with another.</summary>
        public void NewState(IGameState state)
        {
            PopState();
            PushState(state);
        }

        public IGameState GetCurrentState()
        {
            return states.Count == 0 ? null : states[states.Count - 1];
        }

        internal IGameState[] States
        {
            get { return states.ToArray(); }
        }
    }
}
