/*
 * Maps each science area enum value to an icon name read from the sheet's SciAreas section;
 * LoadScienceAreaData must run before either ScienceIcon overload, which index the array by the
 * enum's integer value.
 */
using System;
using ExcelLoader;

namespace LostEmpire.GameLogic
{
	internal class SciAreaIndexer: IIndexer<Sci_Areas>
	{
		public int Index(Sci_Areas a)
		{
			return (int)a;
		}
	}

	static class SciAreaDescriptions
	{
		private static string[] icons;

		public static string ScienceIcon(Sci_Areas sciArea)
		{
			return icons[(int)sciArea];
		}

		public static string ScienceIcon(int sciArea)
		{
			return icons[sciArea];
		}

		public static void LoadScienceAreaData(Sheet sheet)
		{
			SheetSection section = sheet.Sections["SciAreas"];

			// Sized by the enum's value count, and the cast below assumes values run contiguously
			// from zero.
			icons = new string[Enum.GetValues(typeof(Sci_Areas)).Length];
			for (int i = 0; i < icons.Length; i++)
			{
				icons[i] = section["icon", ((Sci_Areas)i).ToString()];
			}
		}
	}
}
