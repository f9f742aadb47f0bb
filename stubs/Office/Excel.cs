// Stand-in for Microsoft Excel, the host program that 007's ExcelTool reaches through COM ("Excel.Application").
// There is no COM under mono: Microsoft.VisualBasic's CreateObject finds this class by its [ProgId] among the
// assemblies beside the program. It records the cells written into a workbook's sheet and, where the code saves
// the workbook, writes them to that file as CSV (UTF-8).
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace OfficeStandIn
{
    [ProgId("Excel.Application")]
    public class ExcelApplication
    {
        public readonly ExcelWorkbooks Workbooks = new ExcelWorkbooks();
        public bool DisplayAlerts { get; set; }

        public void Quit()
        {
        }
    }

    public class ExcelWorkbooks
    {
        public ExcelWorkbook Add()
        {
            return new ExcelWorkbook();
        }
    }

    public class ExcelWorkbook
    {
        public ExcelWorksheet ActiveSheet { get; } = new ExcelWorksheet();

        /// <summary>Writes the sheet's cells as CSV, row by row up to the last row and column written.</summary>
        public void SaveAs(string fileName)
        {
            StringBuilder csv = new StringBuilder();
            Dictionary<long, ExcelRange> cells = ActiveSheet.Cells.Written;
            for (int row = 1; row <= ActiveSheet.Cells.Rows; row++)
            {
                for (int column = 1; column <= ActiveSheet.Cells.Columns; column++)
                {
                    ExcelRange cell;
                    string text = cells.TryGetValue((long)row << 32 | (uint)column, out cell) ? (cell.Value2 ?? "").ToString() : "";
                    if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                        text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    csv.Append(column > 1 ? "," : "").Append(text);
                }
                csv.Append("\r\n");
            }
            File.WriteAllText(fileName, csv.ToString(), new UTF8Encoding(true));
        }

        public void Close(bool saveChanges)
        {
        }
    }

    public class ExcelWorksheet
    {
        public ExcelRange Cells { get; } = new ExcelRange();
    }

    /// <summary>The sheet's cells (indexed from 1), or one cell with its value.</summary>
    public class ExcelRange
    {
        internal readonly Dictionary<long, ExcelRange> Written = new Dictionary<long, ExcelRange>();
        internal int Rows, Columns;

        public object Value2 { get; set; }

        public ExcelRange this[int row, int column]
        {
            get
            {
                ExcelRange cell;
                if (!Written.TryGetValue((long)row << 32 | (uint)column, out cell))
                    Written[(long)row << 32 | (uint)column] = cell = new ExcelRange();
                Rows = System.Math.Max(Rows, row);
                Columns = System.Math.Max(Columns, column);
                return cell;
            }
        }
    }
}
