using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;
using QiHe.Office.Excel;
using System.Xml.Serialization;
using WindowsApplication1.Properties;
using System.Globalization;
namespace ExcelLoader
{
    /// <summary>
    /// Reads a workbook file into a dictionary of Sheet objects keyed by sheet name. Binary .xls
    /// files go through the QiHe Workbook reader. Any other extension is treated as a zip package:
    /// it is unpacked into a temporary folder, its XML parts are parsed, and the folder is then
    /// removed.
    /// </summary>
    public class ExcelReader
    {
        /// <summary>
        /// Used in ReadWorkBookRelations together with relsFilePrefix to build the relationship
        /// file path of the workbook part. For example, "xl" plus "workbook.xml" gives
        /// "xl\_rels\workbook.xml.rels".
        /// </summary>
        private string relsFolder = @"_rels\";
        private string relsFilePrefix = ".rels";
        /// <summary>
        /// These relationship type URIs are matched exactly, case and all, against each
        /// Relationship's Type attribute by the switch in ReadWorkBookRelations. A Type that
        /// differs in any character falls into the default branch and is ignored.
        /// </summary>
        private const string workSheetRelationType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
        private const string sharedStringsRelationType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings";
        private const string workBookRelationType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        private const string stylesRelationType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";
        private const string themesRelationType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme";
        /// <summary>
        /// One StyleReader is shared by every read on this instance. readFile clears it before
        /// loading, so each package read replaces the styles of the previous one. Sheets use it
        /// only while they are being constructed, so sheets that were already built keep their
        /// formatting.
        /// </summary>
        private StyleReader styleReader = new StyleReader();
        /// <summary>
        /// Splits the full path into folder and file name, then delegates to the two-argument
        /// overload. That overload chooses the format by extension.
        /// </summary>
        public Dictionary<string, Sheet> readfile(string path)
        {
            string folder = Path.GetDirectoryName(path);
            string filename = Path.GetFileName(path);
            return readfile(folder, filename);
        }
        /// <summary>
        /// Each Worksheet becomes a Sheet through the Worksheet constructor. A second worksheet
        /// with the same name would make Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, Sheet> readXLSFile(string folder, string filename) {
            string filePath = Path.Combine(folder, filename);
            using (Stream fs = File.OpenRead(filePath))
            {
                Workbook workBook = new Workbook();
                workBook.Open(fs);
                Dictionary<string, Sheet> sheets = new Dictionary<string, Sheet>();
                foreach (Worksheet worksheet in workBook.Worksheets)
                {
                    sheets.Add(worksheet.Name, new Sheet(worksheet));
                }
                return sheets;
            }
        }
        public Dictionary<string, Sheet> readfile(string folder, string filename)
        {
            // The extension is lower-cased, so ".XLS" also takes the binary path. Every other
            // extension, including none at all, is unpacked as a zip package.
            if (Path.GetExtension(filename).ToLower() == ".xls")
            {
                return readXLSFile(folder, filename);
            }
            else
            {
                string excelFolder = Path.Combine(Path.GetTempPath(), "exceltemp");
                // Each read unpacks into a folder of its own and removes only that one: another reader
                // (a second program, a second thread) may be unpacking beside it.
                Directory.CreateDirectory(excelFolder);
                // randomString(8) yields eight letters between 'A' and 'T'. The loop keeps drawing
                // new names until it finds one that does not exist yet, so the unpack target
                // starts out absent.
                string parentByteFolder = Path.Combine(excelFolder, randomString(8));
                while (Directory.Exists(parentByteFolder))
                {
                    Directory.CreateDirectory(excelFolder);
                    parentByteFolder = Path.Combine(excelFolder, randomString(8));
                }
                ExcelZipper.UnzipFile(Path.Combine(folder, filename), parentByteFolder);
                // GetWorkBook returns the package-relative target of the main document, such as
                // "xl/workbook.xml". ensureInsideFolder throws if the combined path resolves
                // outside the unpack folder.
                string workbook = ensureInsideFolder(parentByteFolder, Path.Combine(parentByteFolder, GetWorkBook(parentByteFolder)));
                // The folder of the workbook part, such as "...\ABCDEFGH\xl". Relationship targets
                // are resolved against this folder, not against the package root.
                string foldername = Path.GetDirectoryName(workbook);
                string workBookFile = Path.GetFileName(workbook);
                // Maps relationship ids such as "rId1" to the visible sheet names. The sheet loop
                // below joins this map with the relationship map on those ids.
                Dictionary<string, string> sheetsNames = getSheetNames(workbook);
                WorkBookInfo workBookInfo = ReadWorkBookRelations(foldername, workBookFile);
                List<string> sharedStrings = null;
                // sharedStringsFile starts as "" and stays "" when the package has no
                // shared-strings relationship. File.Exists("") is false, so in that case
                // sharedStrings remains null and is passed to every Sheet as null.
                if (File.Exists(workBookInfo.sharedStringsFile))
                {
                    sharedStrings = loadSharedStrings(ensureInsideFolder(parentByteFolder, workBookInfo.sharedStringsFile));
                }
                // Styles must be loaded before any Sheet is built. The Sheet constructor calls
                // getFormatting for each styled numeric cell while it parses.
                styleReader.readFile(ensureInsideFolder(parentByteFolder, workBookInfo.stylesFile));
                Dictionary<string, Sheet> sheets = new Dictionary<string, Sheet>();
                // Each worksheet relationship produces one Sheet. The Sheet constructor reads its
                // file to the end, so no later step needs the unpacked files.
                foreach (string id in workBookInfo.workSheetFiles.Keys)
                {
                    string sheetFilename;
                    workBookInfo.workSheetFiles.TryGetValue(id, out sheetFilename);
                    string sheetName;
                    sheetsNames.TryGetValue(id, out sheetName);
                    string fileName = ensureInsideFolder(parentByteFolder, Path.Combine(foldername, sheetFilename));
                    Sheet sheet = new Sheet(fileName, sharedStrings, sheetName, styleReader);
                    sheets.Add(sheetName, sheet);
                }
                // Runs only after every Sheet has parsed its file. clearDirectory swallows
                // individual failures. If anything is left behind, the non-recursive
                // Directory.Delete on the next line throws IOException because the folder is not
                // empty.
                clearDirectory(parentByteFolder);
                Directory.Delete(parentByteFolder);
                return sheets;
            }
        }
        /// <summary>
        /// Both paths are fully resolved and compared with a trailing separator appended to the
        /// base. With base "C:\T\AB", the path "C:\T\AB\..\x.xml" resolves to "C:\T\x.xml" and
        /// throws. A sibling such as "C:\T\ABC\x" also fails, because the prefix is "C:\T\AB\". On
        /// success the original path is returned unchanged.
        /// </summary>
        private static string ensureInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Package part outside of the workbook: " + path);
            }
            return path;
        }
        /// <summary>
        /// Best-effort removal. Subfolders are deleted recursively and files one by one, and any
        /// exception from a single entry is ignored so the rest are still attempted.
        /// </summary>
        private void clearDirectory(string path) {
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (DirectoryInfo subdirectory in dir.GetDirectories())
            {
                try
                {
                    subdirectory.Delete(true);
                }
                catch { }
            }
            foreach (FileInfo file in dir.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch { }
            }
        }
        private string randomString(int length) {
            Random rand = new Random();
            StringBuilder builder = new StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                // rand.Next(20) gives 0 to 19. Adding 65 maps this to the characters 'A' through
                // 'T'.
                char ch = (char)(rand.Next(20) + 65);
                builder.Append(ch);
            }
            return builder.ToString();
        }
        /// <summary>
        /// Returns the shared strings in document order. A cell of type "s" stores its position in
        /// this list, so an entry must be added for every string item, even an empty one, to keep
        /// the indexes aligned.
        /// </summary>
        private List<string> loadSharedStrings(string sharedStringFile) {
            List<string> sharedStrings = new List<string>();
            FileStream fs = new FileStream(sharedStringFile, FileMode.Open, FileAccess.Read);
            using (XmlTextReader tReader = new XmlTextReader(fs)) {
                tReader.DtdProcessing = DtdProcessing.Ignore;
                while (tReader.Read()){
                    if(tReader.NodeType == XmlNodeType.Element){
                        // A string item with plain text holds one t element, whose text becomes
                        // one entry.
                        if(tReader.Name.Equals("t")){
                            sharedStrings.Add(tReader.ReadString());
                        }
                        else if(tReader.Name.Equals("r")){
                            StringBuilder build = new StringBuilder();
                            tReader.Read();
                            while(! tReader.Name.Equals("si")){
                                if(tReader.Name.Equals("t")){
                                    string readPart = tReader.ReadString();
                                    if (readPart != null) {
                                        build.Append(readPart);
                                    }
                                }
                                tReader.Read();
                            }
                            sharedStrings.Add(build.ToString());
                        }
                    }
                }
            }
            return sharedStrings;
        }
        /// <summary>
        /// Scans the package-level relationship file for the first node whose Type is the
        /// office-document relationship and returns its Target. Returns null if no such node
        /// exists.
        /// </summary>
        private string GetWorkBook(string foldername) {
            FileStream fs = new FileStream(Path.Combine(foldername,@"_rels\.rels"), FileMode.Open, FileAccess.Read);
            using (XmlTextReader tReader = new XmlTextReader(fs)) {
                tReader.DtdProcessing = DtdProcessing.Ignore;
                while(tReader.Read()){
                    string type;
                    if( ((type = tReader.GetAttribute("Type")) != null) && type.Equals(workBookRelationType) ){
                        return tReader.GetAttribute("Target");
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Maps r:id to sheet name for every sheet element under sheets. With
        /// WhitespaceHandling.None, the Read after the sheets element lands directly on the first
        /// sheet. The inner loop stops at the closing sheets tag, or at any node not named "sheet".
        /// </summary>
        private Dictionary<string, string> getSheetNames(string workbookFile) {
            Dictionary<string, string> sheets = new Dictionary<string,string>();
            FileStream fs = new FileStream(workbookFile, FileMode.Open, FileAccess.Read);
            using (XmlTextReader tReader = new XmlTextReader(fs)) {
                tReader.DtdProcessing = DtdProcessing.Ignore;
                tReader.WhitespaceHandling = WhitespaceHandling.None;
                while(tReader.Read()){
                    if((tReader.NodeType == XmlNodeType.Element) && tReader.Name.Equals("sheets")) {
                        tReader.Read();
                        while(tReader.NodeType != XmlNodeType.EndElement && tReader.Name.Equals("sheet")) {
                            string name = tReader.GetAttribute("name");
                            // The attribute is looked up by its qualified name "r:id". Its value
                            // equals the Id of the matching Relationship in the workbook's
                            // relationship file.
                            string id = tReader.GetAttribute("r:id");
                            // Dictionary.Add throws ArgumentException if two sheet elements carry
                            // the same r:id.
                            sheets.Add(id,name);
                            tReader.Read();
                        }
                        return sheets;
                    }
                }
            }
            return sheets;
        }
        /// <summary>
        /// Collects the parts that the workbook relationship file points to: worksheet targets
        /// keyed by relationship Id, and full paths for shared strings, styles and theme. Any part
        /// that is absent keeps its initial value. That is "" for shared strings and null for
        /// styles and theme.
        /// </summary>
        private WorkBookInfo ReadWorkBookRelations(string workBookPath, string workBookFile) {
            WorkBookInfo workSheetInfo = new WorkBookInfo();
            workSheetInfo.workSheetFiles = new Dictionary<string, string>();
            workSheetInfo.sharedStringsFile = "";
            string workSheetRelationFile = Path.Combine(Path.Combine(workBookPath, relsFolder), workBookFile + relsFilePrefix);
            FileStream fs = new FileStream(workSheetRelationFile, FileMode.Open, FileAccess.Read);
            using (XmlTextReader tReader = new XmlTextReader(fs))
            {
                tReader.DtdProcessing = DtdProcessing.Ignore;
                tReader.WhitespaceHandling = WhitespaceHandling.None;
                while (tReader.Read())
                {
                    if ((tReader.NodeType == XmlNodeType.Element) && tReader.Name.Equals("Relationships"))
                    {
                        tReader.Read();
                        // Each Relationship element is empty, so one Read moves to the next
                        // sibling. The loop ends at the closing Relationships tag.
                        while (tReader.NodeType != XmlNodeType.EndElement && tReader.Name.Equals("Relationship"))
                        {
                            string type = tReader.GetAttribute("Type");
                            string id = tReader.GetAttribute("Id");
                            string target = tReader.GetAttribute("Target");
                            switch (type)
                            {
                                case workSheetRelationType:
                                    // Worksheet targets are kept relative to the workbook folder,
                                    // for example "worksheets/sheet1.xml". They are combined with
                                    // that folder in readfile.
                                    workSheetInfo.workSheetFiles.Add(id, target);
                                    break;
                                case sharedStringsRelationType:
                                    // The target is appended after a backslash even when it uses
                                    // forward slashes. Path.GetFullPath in ensureInsideFolder
                                    // normalises the separators before the path is checked.
                                    workSheetInfo.sharedStringsFile = workBookPath + "\\" + target;
                                    break;
                                case stylesRelationType:
                                    workSheetInfo.stylesFile = workBookPath + "\\" + target;
                                    break;
                                case themesRelationType:
                                    workSheetInfo.themeFile = workBookPath + "\\" + target;
                                    break;
                                default:
                                    break;
                            }
                            tReader.Read();
                        }
                    }
                }
            }
            return workSheetInfo;
        }
    }
    /// <summary>
    /// The result of ReadWorkBookRelations. It is a struct, so it is returned as a copy, but its
    /// dictionary is shared with the copy.
    /// </summary>
    internal struct WorkBookInfo
    {
        public Dictionary<string, string>workSheetFiles;
        public string sharedStringsFile;
        public string stylesFile;
        public string themeFile;
    }
    /// <summary>
    /// A block of sheet rows. It starts at a row whose first column holds the section name and
    /// continues while the second column is filled. Its first row holds the column headers, and its
    /// first column holds the row names. Cells are addressed by header and row name, or by
    /// zero-based indexes that skip both header row and name column.
    /// </summary>
    public class SheetSection {
        private string name;
        private int rows;
        private int columns;
        /// <summary>
        /// Indexed [column, row]. Column 0 is sheet column 1 and holds the row names. Row 0 is the
        /// section's start row and holds the column headers.
        /// </summary>
        private string[,] rawSectionData;
        private List<string> columnNames;
        private List<string> rowNames;
        /// <summary>
        /// Maps a short alias to a column index. Headers of the form "#&lt;name&gt;_&lt;alias&gt;"
        /// register "&lt;alias&gt;" as an extra lookup name.
        /// </summary>
        private Dictionary<string, int> columnAliases;
        private string SheetName;
        private formatting[,] sectionFormatting;
        public string Name
        {
            get { return name; }
        }
        public List<string> ColumnNames
        {
            get { return columnNames; }
        }
        public List<string> RowNames
        {
            get { return rowNames; }
        }
        public string[,] RawData
        {
            get { return rawSectionData; }
        }
        /// <summary>
        /// Returns the value of a SheetSection cell by column and row index.
        /// </summary>
        /// <param name="row">row index; if row < 0 or row > rows-2 an empty string is returned</param>
        /// <param name="colum">column index; if colum < 0 or colum > columns-2 an empty string is returned</param>
        /// <returns></returns>
        public string this[int colum, int row]
        {
            get
            {
                // Indexes are shifted by one past the header row and name column. For example,
                // with columns = 4 and rows = 5, valid calls are colum 0..2 and row 0..3. this[2,
                // 3] reads rawSectionData[3, 4], and this[3, 0] returns "".
                if (colum < 0 || colum > columns - 2 || row < 0 || row > rows - 2) {
                    return "";
                }
                return rawSectionData[colum+1, row+1];
            }
        }
        /// <summary>
        /// The bool argument only selects this overload; its value is never read. Out-of-range
        /// indexes give formatting.unknown instead of throwing.
        /// </summary>
        public formatting this[int colum, int row,bool getFormatting]
        {
            get
            {
                if (colum < 0 || colum > columns - 2 || row < 0 || row > rows - 2)
                {
                    return formatting.unknown;
                }
                return sectionFormatting[colum + 1, row + 1];
            }
        }
        /// <summary>
        /// returns the value of the first row for a column.
        /// </summary>
        /// <param name="column">colum Name</param>
        /// <returns>the value in the first row of the column</returns>
        public string this[string column]
        {
            get
            {
                // Row index 0 is the first data row below the headers. An unknown column makes
                // getColumnIndex throw ArgumentException.
                int index = getColumnIndex(column);
                return this[index,0];
            }
        }
        /// <summary>
        /// Returns the value for Colum and Row, 
        /// </summary>
        /// <param name="colum">colum name</param>
        /// <param name="row">row name</param>
        /// <returns>value for colum and row, throws ArgumentException if not defined</returns>
        public string this[string column, string row]
        {
            get
            {
                try
                {
                    int columnIndex = getColumnIndex(column);
                    // IndexOf returns the first matching row name, so a duplicated row name can
                    // only ever reach its first row. Any failure in the lookup is rethrown as
                    // ArgumentException naming the sheet, section, column and row.
                    int rowIndex = rowNames.IndexOf(row);
                    if(columnIndex < 0 || rowIndex < 0){
                        throw new Exception();
                    }
                    return this[columnIndex,rowIndex];
                }
                catch(Exception)
                {
                    throw new System.ArgumentException("Unknown item: sheet: " + SheetName + "sheetsection: " + name + " column - " + column + " row - " + row);
                }
            }
        }
        public formatting this[string column, string row, bool getFormatting]
        {
            get
            {
                try
                {
                    int columnIndex = getColumnIndex(column);
                    int rowIndex = rowNames.IndexOf(row);
                    if (columnIndex < 0 || rowIndex < 0)
                    {
                        throw new Exception();
                    }
                    return this[columnIndex, rowIndex,true];
                }
                catch (Exception)
                {
                    throw new System.ArgumentException("Unknown item: column - " + column + " row - " + row);
                }
            }
        }
        /// <summary>
        /// Exact header names win over aliases. For example, a header "#Names_title" in raw column
        /// 3 yields index 2 both for "#Names_title" and for the alias "title". A name found in
        /// neither place raises KeyNotFoundException, which is rethrown as ArgumentException.
        /// </summary>
        public int getColumnIndex(string column)
        {
            try
            {
            int index;
            if(columnNames.Contains(column))
            {
                index =  columnNames.IndexOf(column);
            }else{
                index = columnAliases[column];
            }
            return index;
            }
            catch(Exception)
            {
                throw new System.ArgumentException("Unknown item: column - " + column);
            }
            
        }
        /// <summary>
        /// Copies the section's block out of the sheet. Later changes to the sheet arrays therefore
        /// do not reach the section, but changes made through RawData do.
        /// </summary>
        public SheetSection(int startRow, Sheet sheet)
        {
            this.SheetName = sheet.SheetName;
            string[,] rawSheetData = sheet.Data;
            formatting[,] sheetFormatting = sheet.Formatting;
            int row = startRow;
            int rowCount = 1;
            name = rawSheetData[0, row];
            if (rawSheetData[0, row] == null){
                throw new Exception("illegal startRow,Sheet: " + startRow + "," + sheet.SheetName);
            }
            // Counts the following rows while sheet column 1 is non-null. For example, with
            // startRow = 2 and column 1 filled in rows 3 and 4 but null in row 5, rowCount is 3,
            // covering rows 2 to 4.
            while (++row < sheet.Rows  && rawSheetData[1, row] != null){
                rowCount++;
            }
            rows = rowCount;
            // Column 0 of the sheet holds only section names, so the section keeps the remaining
            // Columns - 1 columns.
            columns = sheet.Columns - 1;
            rawSectionData = new string[columns, rows];
            sectionFormatting = new formatting[columns, rows];
            for (int colum = 1; colum < sheet.Columns; colum++){
                for (row = startRow; row < rowCount+startRow; row++){
                    rawSectionData[colum - 1, row - startRow] = rawSheetData[colum, row];
                    // Sheets read from .xls have a 0x0 formatting array, so this guard skips the
                    // copy. Those cells keep the enum default, formatting.number.
                    if (colum < sheetFormatting.GetLength(0) && row < sheetFormatting.GetLength(1))
                    {
                        sectionFormatting[colum - 1, row - startRow] = sheetFormatting[colum, row];
                    }
                }
            }
            setColumnRowNames();
        }
        /// <summary>
        /// Fills the name lists from the header row and name column. Column names start at raw
        /// column 1 and row names at raw row 1, so list positions match the zero-based indexer.
        /// </summary>
        private void setColumnRowNames()
        {
            columnAliases = new Dictionary<string, int>();
            columnNames = new List<string>();
            for (int c = 1; c < columns; c++)
            {
                string colName = rawSectionData[c, 0];
                // A header qualifies only if it starts with "#" and contains "_". The alias is
                // everything after the first underscore. If two headers produce the same alias,
                // Dictionary.Add throws ArgumentException.
                if (colName != null && colName.StartsWith("#") && colName.Contains("_") ){
                    columnAliases.Add(colName.Substring(colName.IndexOf('_') + 1), c - 1);
                }
                columnNames.Add(rawSectionData[c, 0]);
            }
            rowNames = new List<string>();
            for (int r = 1; r < rows; r++)
            {
                rowNames.Add(rawSectionData[0, r]);
            }
        }
        public int Rows {
            get{ return rows; }
        }
        public int Columns{
            get { return columns; }
        }
    }
    /// <summary>
    /// One worksheet as a [column, row] grid of cell texts, with a matching grid of formatting
    /// kinds for package files. A Sheet is built either from a binary worksheet or from a worksheet
    /// XML part, and splits itself into sections once its data is loaded.
    /// </summary>
    public class Sheet
    {
        private  Dictionary<string, SheetSection> sections;
        private List<string> sharedStrings;
        /// <summary>
        /// Starts as an empty array. hasData is then false and Sections stays null when no cells
        /// are loaded.
        /// </summary>
        private string[,] data = new string[0, 0];
        private int rows;
        private int columns;
        private string sheetName;
        private formatting[,] sheetFormatting = new formatting[0, 0];
        /// <summary>
        /// Derived from the sheet name's prefix. SheetSectionLanguage only builds language maps for
        /// sheets of type language.
        /// </summary>
        public enum SheetTypes { language, data, unknown }
        private SheetTypes sheetType;
        public SheetTypes SheetType
        {
            get
            {
                return sheetType;
            }
        }
        public Sheet(Worksheet worksheet)
        {
            this.sheetName = worksheet.Name;
            setSheetType(sheetName);
            this.columns = worksheet.MaxColIndex + 1;
            this.rows = worksheet.MaxRowIndex + 1;
            data = new string[columns,rows];
            // The dictionary key's Left is used as the row and its Right as the column, matching
            // the [column, row] layout of data.
            foreach (KeyValuePair<QiHe.CodeLib.Pair<int, int>, Cell> cellEntry in worksheet.Cells)
            {
                object value = cellEntry.Value.Value;
                string cellString;
                // Booleans become "1" or "0", the same text a package file stores for "b" cells.
                // Doubles use invariant "g" formatting, so 0.5 becomes "0.5" whatever the current
                // culture is.
                if (value is bool) {
                    cellString = (bool)value ? "1" : "0";
                }
                else if (value is double) {
                    cellString = ((double)value).ToString("g", CultureInfo.InvariantCulture);
                } else {
                    cellString = value.ToString();
                }
                this.data[cellEntry.Key.Right, cellEntry.Key.Left] = cellString;
            }
            createSections();
        }
        /// <summary>
        /// Parses one worksheet XML part in a single forward pass. Each c element sets the
        /// location, type and style used by the v element that follows it. Shared-string cells
        /// index into sharedStrings.
        /// </summary>
        public Sheet(string sheetFile,List<string> sharedStrings, string sheetName, IStyleFormattingInfo styleFormattingInfo)
        {
            this.sheetName = sheetName;
            setSheetType(sheetName);
            this.sharedStrings = sharedStrings;
            FileStream fs = new FileStream(sheetFile, FileMode.Open, FileAccess.Read);
            using (XmlTextReader tReader = new XmlTextReader(fs))
            {
                tReader.DtdProcessing = DtdProcessing.Ignore;
                tReader.MoveToContent();
                // Skips every node up to the dimension element, whose ref attribute gives the used
                // range.
                do
                {
                } while (tReader.Read() && !tReader.Name.Equals("dimension"));
                string coordinate = tReader.GetAttribute("ref");
                string[] dimension = coordinate.Split(':');
                // Only a range such as "A1:D10" sizes the grids. A single-cell ref such as "A1"
                // splits into one part, leaving data empty and no sections built.
                if (dimension.Length == 2)
                {
                    // The converter returns zero-based values. For "D10" that is column 3 and row
                    // 9, and the pre-increments size the grids to 4 by 10.
                    ExcelCoordinateConverter.ConvertKoodinate(dimension[1], out columns, out rows);
                    data = new string[++columns, ++rows];
                    sheetFormatting = new formatting[columns, rows];
                    int row = 0;
                    int colum = 0;
                    string type = null;
                    string style = null;
                    while (tReader.Read())
                    {
                        if (tReader.NodeType == XmlNodeType.Element)
                        {
                            if (tReader.Name.Equals("c"))
                            {
                                string location = tReader.GetAttribute("r");
                                ExcelCoordinateConverter.ConvertKoodinate(location, out colum, out row);
                                type = tReader.GetAttribute("t");
                                style = tReader.GetAttribute("s");
                            }
                            if (tReader.Name == "v")
                            {
                                string value = tReader.ReadString();
                                switch (type)
                                {
                                    case "s":
                                        // The value is a zero-based position in the shared-string
                                        // list.
                                        int sharedstringIndex = int.Parse(value);
                                        data[colum, row] = sharedStrings[sharedstringIndex];
                                        sheetFormatting[colum, row] = formatting.text;
                                        break;
                                    case "str":
                                        data[colum, row] = value;
                                        sheetFormatting[colum, row] = formatting.text;
                                        break;
                                    // Boolean cells keep their raw "0" or "1" text.
                                    case "b":
                                        data[colum, row] = value;
                                        sheetFormatting[colum, row] = formatting.boolean;
                                        break;
                                    case "n":
                                    case null:
                                        data[colum, row] = value;
                                        // Any comma in the stored number is turned into a dot, so
                                        // the stored text always uses a dot as the decimal mark.
                                        data[colum, row] = data[colum,row].Replace(',','.');
                                        // A cell without an s attribute counts as a plain number.
                                        // Otherwise the style index is resolved through the
                                        // workbook's cell formats.
                                        switch(style){
                                            case null:
                                                sheetFormatting[colum, row] = formatting.number;
                                                break;
                                            default:
                                                sheetFormatting[colum, row] = styleFormattingInfo.getFormatting( int.Parse(style));
                                                break;
                                        }
                                        break;
                                    // Other cell types are skipped, and those cells stay null in
                                    // data.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            createSections();
        }
        private void setSheetType(string sheetName)
        {
            // The prefix test is case-insensitive, so "Lang_x" and "LANG_x" are both language
            // sheets.
            string ssn = sheetName.ToLower();
            if (ssn.StartsWith("lang_"))
            {
                sheetType = SheetTypes.language;
            }
            else if (ssn.StartsWith("data_"))
            {
                sheetType = SheetTypes.data;
            }
            else
            {
                sheetType = SheetTypes.unknown;
            }
        }
        /// <summary>
        /// Builds sections only when data is non-empty. Otherwise Sections stays null, which
        /// callers such as HandleDataSheet check for.
        /// </summary>
        private void createSections()
        {
            if (hasData){
                SheetSectionCreater sectionCreater = new SheetSectionCreater();
                sections = SheetSectionCreater.GetSheetSections(this);
            }
        
        }
        public Dictionary<string, SheetSection> Sections
        {
            get { return sections; }
        }
        public bool hasData
        {
            get { return data.Length > 0; }
        }
        public int Rows
        {
            get { return rows; }
        }
        public int Columns
        {
            get { return columns; }
        }
        public string[,] Data
        {
            get { return data; }
        }
        public formatting[,] Formatting
        {
            get { return sheetFormatting; }
        }
        public string SheetName
        {
            get { return sheetName; }
        }


    }
   

    /// <summary>
    /// Finds every section start in a sheet. Every row whose first column is non-null starts a
    /// section, even a row that also lies inside an earlier section's span. A repeated section name
    /// makes Dictionary.Add throw ArgumentException.
    /// </summary>
    internal class SheetSectionCreater{
        public static Dictionary<string,SheetSection> GetSheetSections(Sheet sheet) {
            Dictionary<string, SheetSection> sections = new Dictionary<string, SheetSection>();
            string[,] data = sheet.Data;
            for (int row = 0; row < sheet.Rows; row++)
            {
                if (data[0, row] != null) {
                    SheetSection section = new SheetSection(row, sheet);
                    sections.Add(section.Name, section);
                }
            }
            return sections;
        }
    }
    internal class ExcelCoordinateConverter {
        /// <summary>
        /// Splits a cell reference into its leading letters and following digits and returns both
        /// zero-based. For example, "AB12" gives columns = 27 and rows = 11.
        /// </summary>
        public static void ConvertKoodinate(string ExcelKoordinate, out int columns, out int rows)
        {
            int i;
            for (i = 0; i < ExcelKoordinate.Length; i++)
            {
                if (!Char.IsLetter(ExcelKoordinate, i))
                {
                    break;
                }
            }
            string columnLetters = ExcelKoordinate.Substring(0, i);
            columns = AZNumberToInt(columnLetters);
            int j;
            for (j = i; j < ExcelKoordinate.Length; j++)
            {
                if (!Char.IsNumber(ExcelKoordinate, j))
                {
                    break;
                }
            }
            string rowNumbers = ExcelKoordinate.Substring(i, j - i);
            // Rows in a reference are 1-based, so one is subtracted. A reference without digits
            // makes int.Parse throw.
            rows = int.Parse(rowNumbers) - 1;
        }
        /// <summary>
        /// Treats the letters as base-26 digits with A = 1, then makes the result zero-based
        /// through the final -1. For example, "AB" gives 1*26 + (2 - 1) = 27, "A" gives 0 and "Z"
        /// gives 25.
        /// </summary>
        private static int AZNumberToInt(string AZNumber)
        {
            int numberOfChars = 26;
            char[] chars = AZNumber.ToUpper().ToCharArray();
            int baseInt = chars.Length;
            int returnDec = 0;
            for (int i = AZNumber.Length - 2; i >= 0; i--)
            {
                int charVal = chars[i] - 64;
                int potent = baseInt - i - 1;
                returnDec = returnDec + (charVal * (int)Math.Pow(numberOfChars, potent));
            }
            returnDec = returnDec + chars[chars.Length - 1] - 64 - 1; //the last letter ;
            return returnDec;
        }
    }
    /// <summary>
    /// Reads the styles part and maps a cell's style index to a formatting kind. The position of
    /// each entry in cellXfs equals the style index that cells carry in their s attribute.
    /// </summary>
    internal class StyleReader : IStyleFormattingInfo{
        private Dictionary<int, NumFmt> numFormats = new Dictionary<int, NumFmt>();
        private List<CellXf> cellXfs = new List<CellXf>();
        struct CellXf
        {
            public int id;
            public int numFmtId;
            public int fontId;
            public int fillId;
            public int borderId;
            public int xfId;
        }
        struct NumFmt{
            public int numFmtId;
            public string formatCode;
        }
        /// <summary>
        /// Clears previous results first, so one instance can be reused across workbooks.
        /// </summary>
        public void readFile(string file)
        {
            cellXfs.Clear();
            numFormats.Clear();
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
            using (XmlTextReader tReader = new XmlTextReader(fs))
            {
               tReader.DtdProcessing = DtdProcessing.Ignore;
               while(tReader.Read()){
                   if(tReader.NodeType == XmlNodeType.Element){
                       switch(tReader.Name){
                           case "cellXfs":
                               // The count attribute decides how many xf entries are read. Each of
                               // the five numeric attributes on an xf must be present, or
                               // int.Parse throws.
                               int count = int.Parse(tReader.GetAttribute("count"));   
                               tReader.Read();
                               for(int id = 0; id < count; id++){
                                   // Skips intervening nodes until the next opening xf element.
                                   while(!tReader.Name.Equals("xf") || tReader.NodeType == XmlNodeType.EndElement){
                                       tReader.Read();
                                   }
                                   CellXf cellXf = new CellXf();
                                   cellXf.id = id;
                                   cellXf.numFmtId = int.Parse(tReader.GetAttribute("numFmtId"));
                                   cellXf.fontId = int.Parse(tReader.GetAttribute("fontId"));
                                   cellXf.fillId = int.Parse(tReader.GetAttribute("fillId"));
                                   cellXf.borderId = int.Parse(tReader.GetAttribute("borderId"));
                                   cellXf.xfId = int.Parse(tReader.GetAttribute("xfId"));
                                   cellXfs.Add(cellXf);
                                   tReader.Read();
                               }
                               break;
                               // Consecutive numFmt siblings are read in one run. A repeated
                               // numFmtId overwrites the earlier entry.
                               case "numFmt":
                               while(tReader.NodeType != XmlNodeType.EndElement && tReader.Name.Equals("numFmt")){
                                   NumFmt numFmt = new NumFmt();
                                   numFmt.numFmtId = int.Parse(tReader.GetAttribute("numFmtId"));
                                   numFmt.formatCode = tReader.GetAttribute("formatCode");
                                   numFormats[numFmt.numFmtId] = numFmt;
                                   tReader.Read();
                               }
                               break;
                       }
                   }
               }
            }

        }
        /// <summary>
        /// Uses only the entry's number-format id. Ids 0, 9, 10 and 43 map to fixed kinds. Any
        /// other id is customFormattet if the styles part defined it, and unknown otherwise. A
        /// styleNo beyond the list makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public formatting getFormatting(int styleNo)
        {
            CellXf cellXf = cellXfs[styleNo];
            switch (cellXf.numFmtId){
                case 0: 
                    return formatting.general;
                case 9:
                case 10:
                    return formatting.percent;
                case 43:
                    return formatting.commastyle;
                default:
                    if(numFormats.ContainsKey(cellXf.numFmtId)){
                        return formatting.customFormattet;
                    }
                    return formatting.unknown;
            }
        }
    }
    /// <summary>
    /// Lets the Sheet parser resolve style indexes without depending on StyleReader directly.
    /// </summary>
    public interface IStyleFormattingInfo
    {
        formatting getFormatting(int styleNo);
    }
    /// <summary>
    /// number is the first member and therefore the default value of any unset formatting cell.
    /// </summary>
    public enum formatting{ number, percent, text, unknown, commastyle,boolean, customFormattet, general};
    internal class ExcelZipper
    {
        /// <summary>
        /// Creates the folder if it is missing, then empties it. A failure to delete a file
        /// propagates, while failures while deleting subfolders are ignored.
        /// </summary>
        public static void DeleteDirectoryContents(string directory) {

            DirectoryInfo dir = new DirectoryInfo(directory);
            if (!dir.Exists) {
                dir.Create();
            }
            foreach (FileInfo file in dir.GetFiles())
            {
                file.Delete();
            }
            try
            {
                foreach (DirectoryInfo subdirectory in dir.GetDirectories())
                {
                    subdirectory.Delete(true);
                }
            }
            catch (Exception)
            {}
        }
        public static void UnzipFile(string zipFileName, string targetDirectory) {
            FastZip fastZip = new FastZip();
            // Passing null as the file filter extracts the archive's entries into the target
            // folder with their relative paths.
            fastZip.ExtractZip(zipFileName, targetDirectory, null);
        }
        
    }
    /// <summary>
    /// Fills "#" columns of data sheets with translations for one language. Each sheet named
    /// DATA_&lt;x&gt; is paired with a sheet named LANG_&lt;x&gt;, whose sections map row names to
    /// texts per language column.
    /// </summary>
    public class LanguageLoader
    {
        private const string dataSheetPreString = "DATA_";
        private const string langSheetPreString = "LANG_";
        private Dictionary<string, Sheet> sheets;
        private List<string> languages;
        public LanguageLoader(Dictionary<string,Sheet> sheets)
        {
            this.sheets = sheets;
            // The list of languages is the row names of the Defined_Languages section on the INFO
            // sheet. Without an INFO sheet, languages stays null. With INFO but no such section,
            // it is an empty list.
            if (sheets.ContainsKey("INFO"))
            {
                Sheet INFOSheet = sheets["INFO"];
                if (INFOSheet.Sections.ContainsKey("Defined_Languages"))
                {
                    SheetSection languageSection = INFOSheet.Sections["Defined_Languages"];
                    this.languages = languageSection.RowNames;
                }
                else
                {
                    this.languages = new List<string>();
                }
            }
            
        }
        public List<string> Languages {
            get { return languages;}
        }
        public void LoadLanguage(string language) {
            foreach (Sheet sheet in sheets.Values)
            {
                // This prefix test is case-sensitive, unlike setSheetType. A sheet named "data_x"
                // has type data but is not handled here.
                if (sheet.SheetName.StartsWith(dataSheetPreString))
                {
                    HandleDataSheet(sheet, language);
                }
            }
        }
        private void HandleDataSheet(Sheet sheet, string language) {
            string dataSheetName = sheet.SheetName;
            // Swaps the prefix, so "DATA_Items" is paired with "LANG_Items". A missing pair
            // throws.
            string langSheetName = langSheetPreString + dataSheetName.Substring(dataSheetPreString.Length);

            if (! sheets.ContainsKey(langSheetName)) {
                throw new Exception("LanguageDataNotFound");
            }
            Dictionary<string,SheetSectionLanguage> langSectionList = SheetSectionLanguage.LoadAllSectionsLanguage(sheets[langSheetName], language);
            if (sheet.Sections == null) { return; }
            foreach(SheetSection dataSection in sheet.Sections.Values)
            {
                string[,] rawData = dataSection.RawData;
                for (int colum = 0; colum < dataSection.ColumnNames.Count; colum++)
                {
                    string dataSectionColumnName = dataSection.ColumnNames[colum];
                    if ( dataSectionColumnName != null && dataSectionColumnName.StartsWith("#"))
                    {
                        // The header without its "#" names the language-sheet section to use. For
                        // example, "#Names" looks up the section named "Names". A missing section
                        // makes the dictionary indexer throw KeyNotFoundException.
                        string langKey = dataSectionColumnName.Substring(1);
                        int row = 0;
                        // Translations are written down the column in the order the dictionary
                        // enumerates them, one per data row. Row names are not matched, so the
                        // language section's rows must line up with the data section's rows.
                        foreach(string langItem in langSectionList[langKey].LanguageList.Values )
                        {
                            string translation = langItem;
                            if (translation == null)
                            {
                                translation = "";
                            }
                            // RawData returns the section's own array, so this write changes the
                            // loaded data in place. The offset of one skips the header row and the
                            // name column.
                            rawData[colum + 1, row + 1] = translation;
                            row++;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// One language's texts for one section of a language sheet, keyed by row name.
    /// </summary>
    public class SheetSectionLanguage
    {
        private Dictionary<string,string> languageList = new Dictionary<string,string>();
        private string language;

        /// <summary>
        /// Returns null when the sheet has no sections. If the sheet is not of type language, the
        /// result is empty.
        /// </summary>
        public static Dictionary<string, SheetSectionLanguage> LoadAllSectionsLanguage(Sheet sheet, string language)
        {
            Dictionary<string, SheetSectionLanguage> sectionList = new Dictionary<string, SheetSectionLanguage>();
            if (sheet.Sections == null) { return null; }
            foreach (SheetSection section in sheet.Sections.Values)
            {
                if (sheet.SheetType == Sheet.SheetTypes.language)
                {
                    SheetSectionLanguage sectionLanguage = new SheetSectionLanguage(section, language);
                    sectionList.Add(section.Name, sectionLanguage);
                }
            }
            return sectionList;
        }
        /// <summary>
        /// Reads the header row from raw column 1 onward, because column 0 is the row-name column.
        /// </summary>
        public static List<string> getLanguages(SheetSection section)
        {
            List<string> languages = new List<string>();
            string[,] sectionData = section.RawData;
            for (int i = 1; i < section.Columns; i++)
            {
                languages.Add(sectionData[i, 0]);
            }
            return languages;

        }
        public SheetSectionLanguage(SheetSection sheetSection, string language)
        {
            string[,] sectionData = sheetSection.RawData;
            int columnOffset = 0;
            // Searches the header row for the exact language text. For example, with headers "",
            // "en" and "de", "de" stops at columnOffset 2. If no column matches, the check on the
            // last column throws.
            for(columnOffset = 1; columnOffset < sheetSection.Columns;columnOffset ++)
            {
                if (language == sectionData[columnOffset, 0])
                {
                    this.language = language;
                    break;
                }
                else
                {
                    if (columnOffset == sheetSection.Columns - 1)
                    {
                        throw new Exception("Language dont exist: " + language);
                    }
                }
            }
            // Pairs each row name with the text in the chosen column. A repeated row name makes
            // Dictionary.Add throw ArgumentException.
            for( int rowOffset = 1; rowOffset < sheetSection.Rows;rowOffset++)
            {
                languageList.Add(sectionData[0, rowOffset], sectionData[columnOffset, rowOffset]);

            }

        }
        public Dictionary<string,string> LanguageList{
        get { return languageList;}}
        public string Language{
        get { return language;}}
    }

}




namespace WindowsApplication1.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        /// <summary>
        /// The single instance is wrapped by Synchronized so that its settings can be read and
        /// written from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}

namespace WindowsApplication1.Properties
{
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        
        /// <summary>
        /// Created lazily on first access to ResourceManager and reused by every later call.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until it is set. A ResourceManager lookup given a null culture uses the
        /// current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WindowsApplication1.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
