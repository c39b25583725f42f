/*
 * A payload-free game command tagged hostStartGameLoad.
 */
using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [System.Serializable]
    public class command_HostStartGameLoad : GameCommand
    {
        public command_HostStartGameLoad()
        {
            gameCommandType = GameCommandTypes.hostStartGameLoad;
        }
    }
}
