using System.Globalization;
using System.Threading;

namespace LostEmpire {

	// das ist eine zu unserer Erstellung von float-Zahlen passende C# Culture-Einstellung:
	
	static class CultureSetting {
		
		/// <summary>
		/// Copies the current culture but swaps in a fresh NumberFormatInfo with "." as decimal
		/// separator; group separators and other number settings fall back to invariant defaults.
		/// </summary>
		public static void setCultureInfoOnCurrentThread () {
			CultureInfo culture = new CultureInfo (CultureInfo.CurrentCulture.IetfLanguageTag);
			NumberFormatInfo ni = new NumberFormatInfo ();
			ni.NumberDecimalSeparator = ".";
			culture.NumberFormat = ni;

			// den erzeugten Format-Provider in CurrentCulture einsetzen = somit wird in jedem C# Thread (auch GUIs) immer die Punkt-Decimal-Number konvertiert:
			Thread.CurrentThread.CurrentCulture = culture;
		}
	} // CultureSetting
} // Namespace LostEmpire
