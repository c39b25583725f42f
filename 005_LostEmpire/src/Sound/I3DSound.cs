/*
 * A 3D sound with a single update method that returns a bool.
 */
namespace LostEmpire.Sound
{
    public interface I3DSound
    {
        bool update();
    }
}
