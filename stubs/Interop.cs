// Stand-in for the host: Excel's Range and its sheet events, over an in-memory ClosedXML worksheet.
// Excel itself is not here; only the members that ExcelDSP calls.
using System;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void DocEvents_ChangeEventHandler(Range Target);
    public delegate void DocEvents_ActivateEventHandler();

    /// <summary>
    /// A block of cells from (Row, Column) to (lastRow, lastColumn). Value2 and Formula act on its
    /// first cell; the indexer counts from it, as Excel's Cells[row, column] does.
    /// </summary>
    public class Range
    {
        private readonly IXLWorksheet sheet;
        private readonly int lastRow, lastColumn;

        internal Range(IXLWorksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        internal Range(IXLWorksheet sheet, IXLRangeAddress address)
            : this(sheet, address.FirstAddress.RowNumber, address.FirstAddress.ColumnNumber,
                   address.LastAddress.RowNumber, address.LastAddress.ColumnNumber)
        {
        }

        public int Row { get; }
        public int Column { get; }

        private IXLCell Cell => sheet.Cell(Row, Column);

        /// <summary>The evaluated value: a number as double, text as string, an empty cell as null.</summary>
        public object Value2
        {
            get
            {
                var cell = Cell;
                if (!cell.HasFormula && cell.IsEmpty())
                    return null;
                var value = cell.Value;
                switch (value)
                {
                    case string s: return s;
                    case bool b: return b;
                    case DateTime d: return d.ToOADate();
                    default: return Convert.ToDouble(value);
                }
            }
            set
            {
                var cell = Cell;
                switch (value)
                {
                    case null: cell.Clear(XLClearOptions.Contents); break;
                    case string s: cell.SetValue(s); break;
                    default: cell.SetValue(Convert.ToDouble(value)); break;
                }
            }
        }

        public string Formula
        {
            get { return Cell.HasFormula ? "=" + Cell.FormulaA1 : Convert.ToString(Value2); }
            set { Cell.FormulaA1 = value; }
        }

        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = Row + Convert.ToInt32(RowIndex) - 1, c = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public void ClearContents()
        {
            sheet.Range(Row, Column, lastRow, lastColumn).Clear(XLClearOptions.Contents);
        }
    }
}
