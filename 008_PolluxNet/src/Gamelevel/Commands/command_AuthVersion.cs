/*
 * Serializable game command carrying an assembly name and a Version, both public fields set once
 * by the constructor along with its type.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public class command_AuthVersion : GameCommand
    {
        public string assemblyName;
        public Version version;
        public command_AuthVersion(string assemblyName, Version version)
        {
            this.assemblyName=assemblyName;
            this.version = version;
            this.gameCommandType = GameCommandTypes.RequestAuthHost;
        }
    }
}
