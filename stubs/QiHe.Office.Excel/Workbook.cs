// Stands in for QiHe's ExcelLibrary (QiHe.Office.Excel.Workbook), which is not served:
// the workbook is read by the served package ExcelDataReader.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;
using QiHe.CodeLib;

namespace QiHe.Office.Excel
{
    public class Workbook
    {
        public List<Worksheet> Worksheets = new List<Worksheet>();

        public void Open(Stream stream)
        {
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
            {
                do
                {
                    Worksheet worksheet = new Worksheet();
                    worksheet.Name = reader.Name;
                    int row = 0;
                    while (reader.Read())
                    {
                        for (int col = 0; col < reader.FieldCount; col++)
                        {
                            object value = reader.GetValue(col);
                            if (value == null) continue;
                            if (value is DateTime) value = ((DateTime)value).ToOADate();
                            worksheet.Cells[new Pair<int, int>(row, col)] = new Cell(value);
                            worksheet.MaxRowIndex = Math.Max(worksheet.MaxRowIndex, row);
                            worksheet.MaxColIndex = Math.Max(worksheet.MaxColIndex, col);
                        }
                        row++;
                    }
                    Worksheets.Add(worksheet);
                } while (reader.NextResult());
            }
        }
    }
}
