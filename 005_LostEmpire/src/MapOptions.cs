/*
 * Four starmap options numbered 0 to 3, usable as array slots through MapOptionsIndexer.
 */
namespace LostEmpire
{
    enum MapOptions
    {
        ShowAllWaypoints = 0,
        ShowRangeCircles = 1,
        ShowCommScanner = 2,
        ShowDeepSpaceScanner = 3
    }
    

}
