using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using PolluxMDXEngine;

namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
}
