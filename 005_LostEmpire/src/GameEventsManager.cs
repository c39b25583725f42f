/*
 * Acts as a process-wide event hub. Each GameEvents value maps to a multicast GameEvent delegate
 * in two tables: one is emptied by Reset, the other survives it. Listeners are added and removed
 * per event, and RaiseEvent calls the resettable listeners first, then the persistent ones.
 * RaiseEventThreadSafe queues events from any thread until update raises them on the thread that
 * calls it.
 */
using System;
using System.Collections.Generic;
using LostEmpire;

namespace LostEmpire
{
    class GameEventsManager
    {
        /// <summary>
        /// Holds one queued event and its payload until update raises it.
        /// </summary>
        class GameEventQueueObject{
            public GameEvents gameEvent;
            public object data;
        }

        /// <summary>
        /// Created on first access to Instance.
        /// </summary>
        private static GameEventsManager instance;

        /// <summary>
        /// Every GameEvents value is a key, with null meaning no listeners, so lookups by event
        /// never miss.
        /// </summary>
        private Dictionary<GameEvents, GameEvent> gameEvents = new Dictionary<GameEvents, GameEvent>();

        private GameEventsManager()
        {
            Reset();
            initResetNoResetEvents();
        }

        /// <summary>
        /// Listeners here are untouched by Reset and are cleared only by initResetNoResetEvents.
        /// </summary>
        private Dictionary<GameEvents, GameEvent> gameEventsNoReset = new Dictionary<GameEvents, GameEvent>();


        public static GameEventsManager Instance
        {
            get
            {
                if(instance == null) 
                {
                    instance = new GameEventsManager();
                    instance.Reset();
                    instance.initResetNoResetEvents();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops every resettable listener by giving each event a null delegate again; the no-reset
        /// table is left as it is.
        /// </summary>
        public void Reset()
        {
            gameEvents.Clear();
            foreach (GameEvents ge in Enum.GetValues(typeof(GameEvents)))
            {
                GameEvent dummy = null;
                gameEvents.Add(ge, dummy);
            }
        }

        public void initResetNoResetEvents()
        {
            gameEventsNoReset.Clear();
            foreach (GameEvents ge in Enum.GetValues(typeof(GameEvents)))
            {
                GameEvent dummy = null;
                gameEventsNoReset.Add(ge, dummy);
            }
        }

        /// <summary>
        /// Delegates are immutable, so += builds a new combined delegate that must be stored back
        /// in the table. Registering the same listener twice makes it run twice.
        /// </summary>
        public void Register(GameEvents gameEventToRegister, GameEvent eventListener)
        {
            GameEvent listeners = gameEvents[gameEventToRegister];
            gameEvents.Remove(gameEventToRegister);

            listeners += eventListener;

            gameEvents.Add(gameEventToRegister, listeners);
        }

        public void RegisterNoReset(GameEvents gameEventToRegister, GameEvent eventListener)
        {
            GameEvent listeners = gameEventsNoReset[gameEventToRegister];
            gameEventsNoReset.Remove(gameEventToRegister);

            listeners += eventListener;

            gameEventsNoReset.Add(gameEventToRegister, listeners);
        }



        /// <summary>
        /// Removes the last occurrence of the listener. Removing the only one stores null, which
        /// RaiseEvent skips; removing one that is not registered leaves the entry unchanged.
        /// </summary>
        public void UnRegisterNoReset(GameEvents gameEventToRegister, GameEvent eventListener)
        {
            GameEvent listeners = gameEventsNoReset[gameEventToRegister];
            listeners -= eventListener;
            gameEventsNoReset[gameEventToRegister] = listeners;
        }





        /// <summary>
        /// Same removal rules as UnRegisterNoReset, applied to the resettable table.
        /// </summary>
        public void UnRegister(GameEvents gameEventToRegister, GameEvent eventListener)
        {
            GameEvent listeners = gameEvents[gameEventToRegister];
            listeners -= eventListener;
            gameEvents[gameEventToRegister] = listeners;
        }

        /// <summary>
        /// Runs the listeners on the caller's thread, those added by Register before those added by
        /// RegisterNoReset.
        /// </summary>
        public void RaiseEvent(GameEvents eventToRaise, object data) 
        {
            GameEvent raisedEvent = gameEvents[eventToRaise];
            if(raisedEvent!=null)
                raisedEvent(eventToRaise, data);

            raisedEvent = gameEventsNoReset[eventToRaise];
            if (raisedEvent != null)
                raisedEvent(eventToRaise, data);
        }

        public void RaiseEventThreadSafe(GameEvents eventToRaise, object data)
        {
            GameEventQueueObject queueObj = new GameEventQueueObject();
            queueObj.gameEvent = eventToRaise;
            queueObj.data = data;

            lock (gameEventsQueue)
            {
                gameEventsQueue.Enqueue(queueObj);
            }
        }

        private Queue<GameEventQueueObject> gameEventsQueue = new Queue<GameEventQueueObject>();

        /// <summary>
        /// Call this from the thread that should run the listeners. The lock is held while
        /// listeners run, and because it is re-entrant, a listener on this thread that calls
        /// RaiseEventThreadSafe queues an event that this same loop raises before returning.
        /// </summary>
        public void update() 
        {
            lock (gameEventsQueue)
            {
                while (gameEventsQueue.Count > 0)
                {
                    GameEventQueueObject queueObj = gameEventsQueue.Dequeue();
                    this.RaiseEvent(queueObj.gameEvent, queueObj.data);
                }
            }
        }
    }
}
