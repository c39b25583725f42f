/*
 * A chat game command. The constructor sets only the recipient and the text, so fromPlayer stays 0
 * until it is assigned.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public class command_GameChat : GameCommand
    {
        public string text;
        public int fromPlayer;
        public int toPlayer;

        public command_GameChat(int toPlayer, string text)
        {
            this.text = text;
            this.toPlayer = toPlayer;

            gameCommandType = GameCommandTypes.gameChat;
        }
    }
}
