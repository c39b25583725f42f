/*
 * Pairs a NewsData placeholder key with its replacement text, immutably.
 */
namespace LostEmpire.GameLogic.News
{

	internal struct NewsVariable
	{
		public readonly NewsData Type;
		public readonly string Value;

		public NewsVariable(NewsData type, string value)
		{
			Type = type;
			Value = value;
		}
	}
}
