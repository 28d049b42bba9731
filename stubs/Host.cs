// Stand-in for the host: the loader that opens the customization as Excel and the VSTO runtime
// would, and the workbook window, a tab per sheet with its buttons, labels and cells.
// Start: mono ExcelHost.exe path/to/ExcelDSP.dll
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace ExcelHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var book = Workbook.Open(Assembly.LoadFrom(args[0]));
            Application.Run(new WorkbookWindow(book));
        }
    }

    /// <summary>The opened customization: its host items, created and started in their startup order.</summary>
    public sealed class Workbook : IServiceProvider, IHostItemProvider
    {
        public readonly Factory Factory = new Factory();
        public readonly List<HostItemBase> Items = new List<HostItemBase>();

        public IEnumerable<WorksheetBase> Sheets { get { return Items.OfType<WorksheetBase>(); } }

        public static Workbook Open(Assembly customization)
        {
            var book = new Workbook();
            var types = customization.GetTypes()
                .Select(t => new { Type = t, Startup = t.GetCustomAttribute<StartupObjectAttribute>() })
                .Where(x => x.Startup != null)
                .OrderBy(x => x.Startup.Order);
            foreach (var x in types)
            {
                var item = (HostItemBase)Activator.CreateInstance(x.Type, book.Factory, book);
                item.Initialize();
                item.InitializeDataBindings();
                item.FinishInitialization();
                book.Items.Add(item);
            }
            return book;
        }

        public void Close()
        {
            foreach (var item in Items)
                item.OnShutdown();
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }

    public sealed class WorkbookWindow : Form
    {
        public readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };

        public WorkbookWindow(Workbook book)
        {
            Text = "ExcelDSP";
            ClientSize = new Size(1240, 720);
            foreach (var sheet in book.Sheets)
                Tabs.TabPages.Add(new SheetPage(sheet));
            Tabs.Selected += (s, e) => ((SheetPage)e.TabPage).Sheet.RaiseActivate();
            Controls.Add(Tabs);
            FormClosed += (s, e) => book.Close();
        }

        public SheetPage Page(WorksheetBase sheet)
        {
            return Tabs.TabPages.OfType<SheetPage>().First(p => p.Sheet == sheet);
        }
    }

    /// <summary>One sheet: its buttons and labels on the left, an editable grid of columns A..N beside them.</summary>
    public sealed class SheetPage : TabPage
    {
        /// <summary>
        /// Only columns A to N are shown. Excel's grid runs to column XFD, and values the sheet's
        /// code writes past N are held but not displayed here.
        /// </summary>
        private const int columns = 14;
        public readonly WorksheetBase Sheet;
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            VirtualMode = true,
            AllowUserToAddRows = false,
            RowHeadersVisible = false,
        };

        public SheetPage(WorksheetBase sheet) : base(sheet.GetType().Name)
        {
            Sheet = sheet;
            var panel = new Panel { Dock = DockStyle.Left, Width = 450, AutoScroll = true };
            // Two columns of controls, in the order the sheet created them.
            int half = (sheet.Controls.Count + 1) / 2, top = 8;
            foreach (var control in sheet.Controls)
            {
                if (panel.Controls.Count == half)
                    top = 8;
                int left = panel.Controls.Count < half ? 8 : 232;
                if (control is Label)
                    control.SetBounds(left, top, Math.Max(200, control.PreferredSize.Width), control.Font.Height * control.Text.Split('\n').Length + 8);
                else
                    control.SetBounds(left, top, 200, 56);
                top += control.Height + 6;
                panel.Controls.Add(control);
                // The sheet's own handlers were joined first, so this shows what they wrote.
                control.Click += (s, e) => ShowCells();
            }
            grid.Columns.Add("row", "");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[0].Width = 50;
            for (int c = 1; c <= columns; c++)
                grid.Columns[grid.Columns.Add(((char)('A' + c - 1)).ToString(), ((char)('A' + c - 1)).ToString())].Width = 80;
            grid.CellValueNeeded += (s, e) => e.Value = e.ColumnIndex == 0 ? (object)(e.RowIndex + 1) : CellText(e.RowIndex + 1, e.ColumnIndex);
            grid.CellValuePushed += (s, e) => Edit(e.RowIndex + 1, e.ColumnIndex, Convert.ToString(e.Value));
            Controls.Add(grid);
            Controls.Add(panel);
            ShowCells();
        }

        /// <summary>What the user typed into a cell: a number, text, =formula or nothing; then the sheet's Change event.</summary>
        public void Edit(int row, int column, string text)
        {
            var cell = (Microsoft.Office.Interop.Excel.Range)Sheet.Cells[row, column];
            double number;
            if (string.IsNullOrEmpty(text))
                cell.ClearContents();
            else if (text.StartsWith("="))
                cell.Formula = text;
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                cell.Value2 = number;
            else
                cell.Value2 = text;
            Sheet.RaiseChange(cell);
            ShowCells();
        }

        public string CellText(int row, int column)
        {
            try
            {
                var value = ((Microsoft.Office.Interop.Excel.Range)Sheet.Cells[row, column]).Value2;
                return value is double d ? d.ToString("G8", CultureInfo.InvariantCulture) : Convert.ToString(value);
            }
            catch (Exception)
            {
                // Any failure to read a cell shows #VALUE!, whereas Excel shows the specific error
                // code of the cell, such as #DIV/0! or #REF!.
                return "#VALUE!";
            }
        }

        private void ShowCells()
        {
            var last = Sheet.Sheet.LastRowUsed();
            // At least 40 rows are shown, or five past the last used row, where Excel shows its
            // full grid of 1048576 rows.
            grid.RowCount = Math.Max(40, (last == null ? 0 : last.RowNumber()) + 5);
            grid.Invalidate();
        }
    }
}
