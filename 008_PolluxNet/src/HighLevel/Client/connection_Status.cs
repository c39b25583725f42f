/*
 * Declares a parameterless void delegate type in the high-level client namespace.
 */
namespace PolluxNet.HighLevel.Client
{
    public delegate void connection_Status();
}
