using PolluxMDXEngine.VolumeStructure;

namespace LostEmpire.GameLogic.Players
{
}
