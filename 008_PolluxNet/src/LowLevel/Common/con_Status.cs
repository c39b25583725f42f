/*
 * Declares a callback type that takes only a uint connection ID.
 */
namespace PolluxNet.LowLevel.Common
{
    public delegate void con_Status(uint connectionID);
}
