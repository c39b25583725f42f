/*
 * Declares an empty class with only a parameterless constructor.
 */
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;


namespace LostEmpire.NewForms.Design
{
	class SlotGuiData
	{
		public SlotGuiData()
		{
			
		}
	}
}
