/*
 * Builds every XML part of a minimal workbook package in memory as a map from zip path to text,
 * and can write that map out as a zip file. Parts walks the sheets once. For each sheet it writes
 * the cells and collects the shared strings, content-type overrides, sheet list and relationships.
 * After the loop it emits the parts that need all of those. The returned map can be edited before
 * Save, which writes each entry as UTF-8 in the map's enumeration order.
 */
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace Tests.ExcelLoader
{
    // Makes a small .xlsx laid out as Excel writes it: each part on one line, text in the shared
    // strings, numbers in the cells, one cell style.
    internal static class Xlsx
    {
        // sheets: name, then its rows from column A; null or "" leaves a cell empty.
        public static Dictionary<string, string> Parts(params (string Name, string[][] Rows)[] sheets)
        {
            // Format for one relationship: {0} is the id, {1} the type name appended to the
            // relationships namespace, {2} the target path.
            const string rel = "<Relationship Id=\"{0}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/{1}\" Target=\"{2}\"/>";
            var parts = new Dictionary<string, string>();
            var strings = new List<string>();
            StringBuilder types = new StringBuilder(), names = new StringBuilder(), rels = new StringBuilder();
            for (int i = 0; i < sheets.Length; i++)
            {
                var cells = new StringBuilder();
                // Far corner of the sheet's dimension; it stays "A1" when the sheet has no filled
                // cell, giving "A1:A1".
                string last = "A1";
                for (int r = 0; r < sheets[i].Rows.Length; r++)
                {
                    cells.Append("<row r=\"" + (r + 1) + "\">");
                    for (int c = 0; c < sheets[i].Rows[r].Length; c++)
                    {
                        string v = sheets[i].Rows[r][c];
                        if (string.IsNullOrEmpty(v)) continue;
                        // Column letter from 'A' plus the index, then the 1-based row: row 0,
                        // column 2 becomes "C1".
                        string at = (char)('A' + c) + (r + 1).ToString();
                        // Keeps the widest column seen so far with the current row, so after
                        // ["a","1"] then ["b"] the corner goes "B1", then "B2", and the dimension
                        // is A1:B2.
                        last = (char)('A' + System.Math.Max(c, last[0] - 'A')) + (r + 1).ToString();
                        // Anything that parses as a double in the invariant culture, such as "2.5"
                        // or "1e3", is written verbatim as a numeric value; everything else
                        // becomes a shared string.
                        if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                            cells.Append("<c r=\"" + at + "\"><v>" + v + "</v></c>");
                        else
                        {
                            // The index is read before the add, so it equals the string's position
                            // in the list; repeated text is not merged, and each occurrence gets
                            // its own entry.
                            cells.Append("<c r=\"" + at + "\" t=\"s\"><v>" + strings.Count + "</v></c>");
                            strings.Add(v);
                        }
                    }
                    cells.Append("</row>");
                }
                // Sheets are numbered from 1, and that number ties together the file name, its
                // content-type override, its sheetId and its relationship id rIdN.
                parts["xl/worksheets/sheet" + (i + 1) + ".xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><dimension ref=\"A1:" + last + "\"/><sheetData>" + cells + "</sheetData></worksheet>";
                types.Append("<Override PartName=\"/xl/worksheets/sheet" + (i + 1) + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
                names.Append("<sheet name=\"" + sheets[i].Name + "\" sheetId=\"" + (i + 1) + "\" r:id=\"rId" + (i + 1) + "\"/>");
                rels.AppendFormat(rel, "rId" + (i + 1), "worksheet", "worksheets/sheet" + (i + 1) + ".xml");
            }
            // The shared-strings and styles relationships use the ids rIdS and rIdT, which cannot
            // clash with the sheets' rId1 to rIdN.
            rels.AppendFormat(rel, "rIdS", "sharedStrings", "sharedStrings.xml").AppendFormat(rel, "rIdT", "styles", "styles.xml");
            parts["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + types + "<Override PartName=\"/xl/sharedStrings.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml\"/><Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/></Types>";
            parts["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + string.Format(rel, "rId1", "officeDocument", "xl/workbook.xml") + "</Relationships>";
            parts["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" + names + "</sheets></workbook>";
            parts["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + rels + "</Relationships>";
            var sst = new StringBuilder();
            // Escape turns XML's special characters into entities, so text such as "a<b" stays
            // well-formed.
            foreach (string s in strings) sst.Append("<si><t>" + SecurityElement.Escape(s) + "</t></si>");
            // count and uniqueCount are equal because every text cell added its own entry.
            parts["xl/sharedStrings.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><sst xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" count=\"" + strings.Count + "\" uniqueCount=\"" + strings.Count + "\">" + sst + "</sst>";
            // No cell carries an s attribute, so every cell uses style 0, General.
            parts["xl/styles.xml"] = Styles(0);
            return parts;
        }

        // A style list whose style 1 has the number format numFmtId (style 0 is General).
        public static string Styles(int numFmtId)
        {
            // The count of 2 has to match the two xf entries that follow it.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><styleSheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><cellXfs count=\"2\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/><xf numFmtId=\"" + numFmtId + "\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>";
        }

        public static void Save(Dictionary<string, string> parts, string file)
        {
            // File.Create replaces any existing file, and disposing the zip stream also closes the
            // file stream under it.
            using (var zip = new ZipOutputStream(File.Create(file)))
            {
                // With Zip64 off, the archive stays in the plain zip format.
                zip.UseZip64 = UseZip64.Off;
                foreach (var part in parts)
                {
                    zip.PutNextEntry(new ZipEntry(part.Key));
                    // UTF8.GetBytes writes no byte-order mark, so each part's bytes begin with the
                    // XML declaration that names UTF-8.
                    byte[] bytes = Encoding.UTF8.GetBytes(part.Value);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
        }
    }
}
