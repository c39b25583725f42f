#if WINDOWS
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX;
#elif XBOX360
using Microsoft.Xna.Framework;
using Framework = Microsoft.Xna.Framework;
#endif
using GameUI;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave;

using LostEmpire.NewStarmapStuff;
using LostEmpire.NewForms.WindowManagment;

namespace LostEmpire.NewForms.StartNewGame
{
    enum PlayerDistances
    {
        VeryShort,
        Short,
        Medium,
        Long,
        VeryLong,
    }
}
