/*
 * Identifies compatible software in the handshake. The constructor throws ArgumentException when
 * GUID is null or version is 0, so a built instance always has both.
 */
using System;

namespace PolluxNet.CommandLevel
{
    /// <summary>
    /// compatibility infos
    /// </summary>
    public class SoftwareID
    {
        public string GUID;
        public int version;

        public SoftwareID(string GUID, int version)
        {
            
            if (GUID == null || version == 0)
                throw new ArgumentException("Invalid GUID");

            this.version = version;
            this.GUID = GUID;
        }
    }
}
