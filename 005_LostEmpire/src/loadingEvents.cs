/*
 * Loading stages for network and single-player loads, ending at loadDone.
 */
namespace LostEmpire
{
    enum loadingEvents
    {
        networkWaitingForGameHostLoad,
        networkLoading,
        singlePlayerLoadStarted,
        loadDone      
    }
}
