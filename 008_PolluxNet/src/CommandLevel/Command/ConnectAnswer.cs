/*
 * Lists the outcomes a connect attempt can report, from connectOK to wrong version, illegal data,
 * timeout or a full server.
 */
namespace PolluxNet.CommandLevel.Command
{
    public enum ConnectAnswer
    {
        connectOK,
        wrongVersion,
        wrongServerType,
        illegalData,
        servernotfound,
        timeout,
        serverfull
    }
}
