/*
 * The server's reply to a handshake. NetConnecterClient treats an Answer of connectOK as success
 * and reports any other value through connectionFailed. The value is fixed when the object is
 * built.
 */
using PolluxNet.CommandLevel.Command;
using System;
using System.Runtime.Serialization.Formatters;

namespace PolluxNet.CommandLevel.Command.Commands
{
    /// <summary>
    /// Answer of the server to a connection request
    /// </summary>
    [Serializable]
    class CommandConnectionAnswer : ConnectCommand
    {
        private ConnectAnswer answer;

        public CommandConnectionAnswer(ConnectAnswer answer)
            : base(ConnectCommandTypes.answer)
        {
            this.answer = answer;
        }

        public ConnectAnswer Answer
        {
            get
            {
                return answer;
            }
        }
    }
}
