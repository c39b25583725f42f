// Stands in for QiHe's ExcelLibrary (QiHe.Office.Excel.Cell): a cell's value (double, bool or string).
namespace QiHe.Office.Excel
{
    public class Cell
    {
        public object Value;

        public Cell(object value)
        {
            Value = value;
        }
    }
}
