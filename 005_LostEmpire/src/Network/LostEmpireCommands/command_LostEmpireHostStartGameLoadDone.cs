using System;
using LostEmpire.GameLogic;

namespace LostEmpire.Network.LostEmpireCommands
{
    /// <summary>
    ///  Ein alle haben die Welt heruntergeladen und sind bereit zu starten.
    ///  Die Galaxiedaten wurden mit verteilt.
    /// </summary>
    [Serializable]
    class command_LostEmpireHostStartGameLoadDone : PolluxNet.Gamelevel.Turnbased.Commands.command_HostStartGameLoadDone
    {
        /// <summary>
        /// Zusätzliche Infomationen zum Mulitplayerspielstart
        /// </summary>
        public MultiPlayerGameCreationInfo info;

        /// <summary>
        /// Galaxydaten
        /// </summary>
        public byte[] data;

        /// <summary>
        /// Generiert einen neuen befehl
        /// </summary>
        /// <param name="data">Galaxydaten</param>
        /// <param name="info">Zusätzliche informationen</param>
        public command_LostEmpireHostStartGameLoadDone(byte[] data, MultiPlayerGameCreationInfo info)
        {
            this.data = data;
            this.info = info;
        }
    }
}
