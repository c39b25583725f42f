
namespace LostEmpire.GameLogic.Players
{
}
