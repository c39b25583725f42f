using System.Xml.Serialization;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using LostEmpire.GameLogic;
using LostEmpire.LoadSave;

namespace LostEmpire.NewStarmapStuff
{
}
