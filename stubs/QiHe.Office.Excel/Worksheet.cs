// Stands in for QiHe's ExcelLibrary (QiHe.Office.Excel.Worksheet): a sheet's name and its non-empty cells,
// keyed by (row, column), filled by Workbook.Open.
using System.Collections.Generic;
using QiHe.CodeLib;

namespace QiHe.Office.Excel
{
    public class Worksheet
    {
        public string Name;
        public int MaxRowIndex = -1;
        public int MaxColIndex = -1;
        public Dictionary<Pair<int, int>, Cell> Cells = new Dictionary<Pair<int, int>, Cell>();
    }
}
