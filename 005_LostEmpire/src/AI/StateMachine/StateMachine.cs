/*
 * Keeps one current AI state for a player, starting in that player's NoneState, and runs it on
 * each Update.
 */
using System;

using LostEmpire.GameLogic;


namespace LostEmpire.AI.StateMachine
{
    internal class StateMachine
    {
        // Current & safe states
        private IState currentState;
        private IState oldState;
        private Player owner;

        public StateMachine(Player p)
        {
            currentState = States.NoneState.GetInstance(p.Index); 
            owner = p;
        }

        /// <summary>
        /// The old state's Exit runs before the new state's Enter, and the replaced state stays
        /// readable through OldState.
        /// </summary>
        public void ChangeState(IState newState)
        {
            oldState = currentState;
            oldState.Exit();

            currentState = newState;
            currentState.Enter();
        }

        #region Properties

        public IState CurrentState
        {
            get { return currentState; }
        }

        public IState OldState
        {
            get { return oldState; }
        }

        public void Update()
        {
            currentState.Execute();
        }

        public Player Owner
        {
            get { return owner; }
        }
        #endregion

        public void ChangeBack()
        {
        }
    }
}
