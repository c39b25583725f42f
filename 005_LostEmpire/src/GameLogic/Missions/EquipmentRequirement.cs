/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace LostEmpire.GameLogic.Missions
{
	class EquipmentRequirement
	{
		
		public EquipmentRequirement()
		{
		}
	}


}
