using Microsoft.DirectX;

namespace LostEmpire.GameLogic.Players
{
}
