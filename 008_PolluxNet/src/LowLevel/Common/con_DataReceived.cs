/*
 * Declares a callback type that receives bytes and a uint connection ID.
 */
namespace PolluxNet.LowLevel.Common
{
    public delegate void con_DataReceived(byte[] data, uint connectionID);
}
