/*
 * A game command, tagged connectOK, that gives a client its player number, which is read-only, and
 * the ServerSetup; the setup object is stored as given.
 */
using PolluxNet.Gamelevel.Turnbased.Server;

namespace PolluxNet.Gamelevel.Commands
{
    [System.Serializable]
    public class command_ConnectOK : GameCommand
    {
        private int playerNo;

        public ServerSetup setup;

        public command_ConnectOK(int playerNo, ServerSetup setup)
        {
            this.playerNo = playerNo;
            this.setup = setup;

            gameCommandType = GameCommandTypes.connectOK;
        }

        public int PlayerNo
        {
            get
            {
                return playerNo;
            }
        }

    }
}
