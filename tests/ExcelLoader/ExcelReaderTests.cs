/*
 * Checks ExcelReader and LanguageLoader against small workbooks built in code. The Units and Rates
 * tables give each sheet's rows, and Xlsx.Parts turns them into the parts of an .xlsx. Tests then
 * edit those parts' XML to add styles, number formats, rich text, typed or formula cells and
 * whitespace, and Read saves the result to a fresh temp folder and reads it back. AssertUnits
 * holds the expected shape of the Units workbook, and the .xls tests check that shape against
 * Units.xls from the test output folder. Two tests read two workbooks with one reader to check
 * that styles and number formats of the first do not reach the second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExcelLoader;
using Xunit;

namespace Tests.ExcelLoader
{
    // ExcelReader unpacks every .xlsx into one shared temp folder and empties it at each read,
    // so tests that read workbooks run one at a time.
    [Collection("ExcelReader")]
    public class ExcelReaderTests
    {
        // The game's layout: INFO lists the languages; DATA_ sections whose '#' columns are
        // filled from the LANG_ sheet of the same name.
        static readonly (string, string[][])[] Units =
        {
            ("INFO", new[] {
                new[] { "Defined_Languages", "", "Name" },
                new[] { null, "EN_UK", "English" },
                new[] { null, "DE", "Deutsch" } }),
            ("DATA_UNITS", new[] {
                new[] { "Units", "", "Cost", "Speed", "#UNITNAME_name" },
                new[] { null, "Fighter", "10", "2.5" },
                new[] { null, "Cruiser", "20", "1" },
                new string[0],
                new[] { "Weapons", "", "Damage" },
                new[] { null, "Laser", "3" } }),
            ("LANG_UNITS", new[] {
                new[] { "UNITNAME_name", "", "EN_UK", "DE" },
                new[] { null, "Fighter", "Fighter", "Jäger" },
                new[] { null, "Cruiser", "Cruiser", "Kreuzer" } }),
        };

        // Read as GameData.LoadGameConfiguration reads: one reader, a folder ending in a backslash.
        static Dictionary<string, Sheet> Read(ExcelReader reader, Dictionary<string, string> parts)
        {
            // A new folder per read, named by a GUID, keeps reads apart; the finally below deletes
            // it whether readfile returns or throws.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Xlsx.Save(parts, Path.Combine(folder, "Game.xlsx"));
            // The folder is gone once this returns, so the returned sheets must already hold every
            // value the asserts read.
            try { return reader.readfile(folder + @"\", "Game.xlsx"); }
            finally { Directory.Delete(folder, true); }
        }

        static void AssertUnits(Dictionary<string, Sheet> sheets)
        {
            // Assert.Equal compares the keys as a sequence, so this also checks that sheets come
            // back in workbook order.
            Assert.Equal(new[] { "INFO", "DATA_UNITS", "LANG_UNITS" }, sheets.Keys);
            Sheet sheet = sheets["DATA_UNITS"];
            Assert.Equal(Sheet.SheetTypes.data, sheet.SheetType);
            // The empty row between the two blocks of DATA_UNITS ends the Units section, and the
            // Weapons header row opens a second section.
            Assert.Equal(new[] { "Units", "Weapons" }, sheet.Sections.Keys);
            SheetSection units = sheet.Sections["Units"];
            Assert.Equal(new[] { "Fighter", "Cruiser" }, units.RowNames);
            // The indexer takes the column header first, then the row name from column B; numbers
            // come back as their text, so Cost of Cruiser is "20".
            Assert.Equal("20", units["Cost", "Cruiser"]);
            Assert.Equal("2.5", units["Speed", "Fighter"]);
            Assert.Equal("3", sheet.Sections["Weapons"]["Damage", "Laser"]);
            // Damage is a column of Weapons only, so looking it up in Units throws: columns are
            // looked up per section.
            Assert.Throws<ArgumentException>(() => units["Damage", "Fighter"]);
        }

        [Fact]
        public void ReadsXlsxIntoSheetsAndSections()
        {
            AssertUnits(Read(new ExcelReader(), Xlsx.Parts(Units)));
        }

        [Fact]
        public void ReadsXlsLikeXlsx()
        {
            // Units.xls holds the same workbook, saved by LibreOffice as Excel 97-2003.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExcelLoader");
            // Needs Units.xls copied into an ExcelLoader folder under the test output directory.
            AssertUnits(new ExcelReader().readfile(folder + @"\", "Units.xls"));
        }

        [Fact]
        public void ReadsXlsWithUpperCaseExtension()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The copy gets an upper-case name, so the reader must recognise the .xls extension
            // regardless of case.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExcelLoader", "Units.xls"), Path.Combine(folder, "UNITS.XLS"));
            try { AssertUnits(new ExcelReader().readfile(folder + @"\", "UNITS.XLS")); }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void LanguageLoaderFillsDataColumnsFromLangSheet()
        {
            Dictionary<string, Sheet> sheets = Read(new ExcelReader(), Xlsx.Parts(Units));
            LanguageLoader loader = new LanguageLoader(sheets);
            // The languages come from the rows of the Defined_Languages section of INFO, in sheet
            // order.
            Assert.Equal(new[] { "EN_UK", "DE" }, loader.Languages);
            loader.LoadLanguage("DE");
            SheetSection units = sheets["DATA_UNITS"].Sections["Units"];
            // Worked example: the Cruiser row of DATA_UNITS is matched to the Cruiser row of
            // LANG_UNITS, and its DE column gives "Kreuzer".
            Assert.Equal("Kreuzer", units["#UNITNAME_name", "Cruiser"]);
            // The filled column can also be reached by its name without the '#' and the sheet
            // prefix.
            Assert.Equal("Jäger", units["name", "Fighter"]);

            sheets.Remove("LANG_UNITS");
            // Assert.Throws needs the exact type, so the missing LANG_ sheet must raise a plain
            // Exception, not a subclass of it.
            Exception missing = Assert.Throws<Exception>(() => new LanguageLoader(sheets).LoadLanguage("DE"));
            Assert.Equal("LanguageDataNotFound", missing.Message);
        }

        /// <summary>
        /// Row 2 holds Base with a number under Tax (cell C2) and a number under Label (D2); Note
        /// and Rich hold text whose '&amp;', '&lt;' and '&gt;' must survive XML escaping.
        /// </summary>
        static readonly (string, string[][])[] Rates =
        {
            ("DATA_RATES", new[] {
                new[] { "Rates", "", "Tax", "Label", "Note", "Rich" },
                new[] { null, "Base", "0.5", "7", "R&D <1>", "R&D <2>" } }),
        };

        [Fact]
        public void EachWorkbookKeepsItsOwnStyles()
        {
            // GameData reads all its workbooks with one reader.
            ExcelReader reader = new ExcelReader();
            Dictionary<string, string> first = Xlsx.Parts(Rates), second = Xlsx.Parts(Rates);
            // The two workbooks differ only in the format of style 1; the asserts below tie 43 to
            // commastyle and 9 to percent.
            first["xl/styles.xml"] = Xlsx.Styles(43);
            second["xl/styles.xml"] = Xlsx.Styles(9);
            foreach (var parts in new[] { first, second })
                parts["xl/worksheets/sheet1.xml"] = parts["xl/worksheets/sheet1.xml"].Replace("<c r=\"C2\">", "<c r=\"C2\" s=\"1\">");
            // The third indexer argument asks for the cell's formatting instead of its value.
            Assert.Equal(formatting.commastyle, Read(reader, first)["DATA_RATES"].Sections["Rates"]["Tax", "Base", true]);
            // Read with the same reader, the second workbook must give its own format, not the one
            // left from the first.
            Assert.Equal(formatting.percent, Read(reader, second)["DATA_RATES"].Sections["Rates"]["Tax", "Base", true]);
        }

        [Fact]
        public void CustomNumberFormatsBelongToTheirWorkbook()
        {
            // Style 1 has the workbook's own format 164: custom; in the next workbook, read by the
            // same reader, 164 is not defined.
            ExcelReader reader = new ExcelReader();
            Dictionary<string, string> first = Xlsx.Parts(Rates), second = Xlsx.Parts(Rates);
            // The numFmts element is placed before cellXfs and defines format 164 for the first
            // workbook only.
            first["xl/styles.xml"] = Xlsx.Styles(164).Replace("<cellXfs", "<numFmts count=\"1\"><numFmt numFmtId=\"164\" formatCode=\"0.0000\"/></numFmts><cellXfs");
            second["xl/styles.xml"] = Xlsx.Styles(164);
            foreach (var parts in new[] { first, second })
                parts["xl/worksheets/sheet1.xml"] = parts["xl/worksheets/sheet1.xml"].Replace("<c r=\"C2\">", "<c r=\"C2\" s=\"1\">");
            Assert.Equal(formatting.customFormattet, Read(reader, first)["DATA_RATES"].Sections["Rates"]["Tax", "Base", true]);
            // The second workbook uses 164 without defining it, so a reader that kept the first
            // workbook's formats would give customFormattet here.
            Assert.Equal(formatting.unknown, Read(reader, second)["DATA_RATES"].Sections["Rates"]["Tax", "Base", true]);
        }

        [Fact]
        public void TextCellsKeepTheirText()
        {
            // Shared strings with XML escapes, plain and in rich-text runs, and a formula whose
            // result is text (t="str").
            Dictionary<string, string> parts = Xlsx.Parts(Rates);
            // Splits the Rich string into two runs, the second bold; the reader must join their
            // text, "R&D " and "<2>", and keep the first run's trailing space.
            parts["xl/sharedStrings.xml"] = parts["xl/sharedStrings.xml"].Replace("<t>R&amp;D &lt;2&gt;</t>", "<r><t xml:space=\"preserve\">R&amp;D </t></r><r><rPr><b/></rPr><t>&lt;2&gt;</t></r>");
            // D2 becomes a formula with a text result; the reader must take the cached value in
            // the v element, not the formula.
            parts["xl/worksheets/sheet1.xml"] = parts["xl/worksheets/sheet1.xml"].Replace("<c r=\"D2\"><v>7</v></c>", "<c r=\"D2\" t=\"str\"><f>E2&amp;\"!\"</f><v>R&amp;D &lt;1&gt;!</v></c>");
            SheetSection rates = Read(new ExcelReader(), parts)["DATA_RATES"].Sections["Rates"];
            Assert.Equal("R&D <1>", rates["Note", "Base"]);
            Assert.Equal("R&D <2>", rates["Rich", "Base"]);
            Assert.Equal("R&D <1>!", rates["Label", "Base"]);
        }

        [Fact]
        public void TypedNumberCellsKeepTheirValue()
        {
            // A number cell may say its type (t="n"), as some writers do.
            Dictionary<string, string> parts = Xlsx.Parts(Rates);
            // With t="n" the cell is still a plain number: its text stays "0.5" and, having no
            // style, its formatting is number.
            parts["xl/worksheets/sheet1.xml"] = parts["xl/worksheets/sheet1.xml"].Replace("<c r=\"C2\">", "<c r=\"C2\" t=\"n\">");
            SheetSection rates = Read(new ExcelReader(), parts)["DATA_RATES"].Sections["Rates"];
            Assert.Equal("0.5", rates["Tax", "Base"]);
            Assert.Equal(formatting.number, rates["Tax", "Base", true]);
        }

        [Fact]
        public void ReadsPrettyPrintedXlsx()
        {
            Dictionary<string, string> parts = Xlsx.Parts(Units);
            foreach (string name in new List<string>(parts.Keys))
                parts[name] = parts[name].Replace("><", ">\n  <");
            AssertUnits(Read(new ExcelReader(), parts));
        }
    }
}
