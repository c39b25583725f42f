using PolluxMDXEngine;
#if WINDOWS
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX;
#elif XBOX360
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Framework = Microsoft.Xna.Framework;
using Direct3D = Microsoft.Xna.Framework.Graphics;
#endif
using Pollux.Network;
using GameUI;
using GameUI.Utilities;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.CollAlgorithm;
using LostEmpire.GameLogic.Players;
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
