/*
 * Declares a callback type that receives the new Connection object.
 */
using PolluxNet.LowLevel.Common;

namespace PolluxNet.LowLevel.Server
{
    public delegate void NewConnection(Connection con);
}
