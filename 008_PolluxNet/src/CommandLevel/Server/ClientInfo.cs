using System;
using System.Linq;
using System.Timers;

namespace PolluxNet.CommandLevel.Server
{
    /// <summary>
    /// Tracks one client's handshake state; entering connecting arms a one-shot timer that drops
    /// the client back to stopped.
    /// </summary>
    class ClientInfo
    {
        //time out for connection in milliseconds 
        public const double connectTimeoutMiliSeconds = 20 * 1000;




        //clientID of the info
        public UInt32 clientID;
        //the timer for the connection time out
        private Timer timer;
        //the callback for a timeout of connection
        private clientConnectTimeout timeOutCallBack;
        //the current state of this client connection
        private ClientNetStates currentstate = ClientNetStates.stopped;

        public ClientInfo(uint clientID, clientConnectTimeout timeOutCallBack)
        {
            this.clientID = clientID;
            this.timeOutCallBack = timeOutCallBack;
        }




        public ClientNetStates CurrentState
        {
            get
            {
                // Locked on this because the timer thread reads and writes the state too.
                lock (this)
                {
                    return this.currentstate;
                }
            }
            set
            {
                lock (this)
                {
                    // Each switch to connecting starts a fresh timer; an old timer that fires
                    // later is ignored unless the state is still connecting.
                    if (value == ClientNetStates.connecting)
                    {
                        timer = new Timer(connectTimeoutMiliSeconds);
                        timer.Elapsed += timer_Elapsed;
                        // One-shot: the timeout is checked only once per timer.
                        timer.AutoReset = false;
                        timer.Start();
                    }
                    this.currentstate = value;
                }
            }
        }




        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //only a client that is still connecting has timed out
            lock (this)
            {
                if (this.currentstate != ClientNetStates.connecting)
                    return;
                this.currentstate = ClientNetStates.stopped;
            }
            // Called outside the lock on the timer thread, so the callback may take other locks
            // without holding this one.
            if(timeOutCallBack!=null)
            {
                timeOutCallBack(this.clientID);
            }
        }

        public delegate void clientConnectTimeout(UInt32 clientID);


    }
}
