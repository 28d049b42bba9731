using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelHost;
using Microsoft.Office.Tools.Excel;
using Xunit;

namespace ExcelDSP.Tests
{
    /// <summary>
    /// The workbook as the stand-in host's loader opens it, its window running on a UI thread of
    /// its own. Globals takes one workbook per process, so every sheet test shares this one.
    /// </summary>
    public sealed class OpenWorkbook : IDisposable
    {
        // Where stubs/asound.conf sends what is played.
        public const string Played = "/tmp/exceldsp-played.wav";
        public Workbook Book;
        public WorkbookWindow Window;
        private readonly Thread ui;

        public OpenWorkbook()
        {
            var shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                Book = Workbook.Open(typeof(AM).Assembly);
                Window = new WorkbookWindow(Book);
                Window.Shown += (s, e) => shown.Set();
                Application.Run(Window);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            shown.Wait();
        }

        public AM AM => Book.Sheets.OfType<AM>().Single();
        public IIRresonator IIR => Book.Sheets.OfType<IIRresonator>().Single();

        public T Run<T>(Func<T> f) => (T)Window.Invoke(f);

        /// <summary>
        /// Clicks the button on the sheet's tab as a user would. Each question that comes up takes the next answer: a
        /// DialogResult for an OK/Cancel message box, a path (or null to cancel) for a file dialog.
        /// Plain messages are closed with OK. Returns the text of every message box shown.
        /// </summary>
        public List<string> Click(WorksheetBase sheet, string button, params object[] answers)
        {
            var shown = new List<string>();
            var queue = new Queue<object>(answers);
            Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (form != Window) Answer(form, shown, queue);
                };
                timer.Start();
                Window.Tabs.SelectedTab = Window.Page(sheet);
                ((Button)sheet.Controls.Single(c => c.Name == button)).PerformClick();
                timer.Stop();
                return 0;
            });
            Assert.Empty(queue);
            return shown;
        }

        private static void Answer(Form form, List<string> shown, Queue<object> answers)
        {
            var buttons = form.Controls.OfType<Button>().ToList();
            if (form.GetType().Name == "MessageBoxForm")
            {
                shown.Add((string)Field(form, "msgbox_text"));
                var answer = buttons.Count == 1 ? DialogResult.OK : (DialogResult)answers.Dequeue();
                buttons.Single(b => b.Text == answer.ToString()).PerformClick();
            }
            else
            {
                var path = (string)answers.Dequeue();
                if (path != null)
                    form.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                buttons.Single(b => b.Text == (path == null ? "Cancel" : "Open")).PerformClick();
            }
        }

        private static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>Types text into a cell of the sheet's grid.</summary>
        public void Edit(WorksheetBase sheet, string address, string text)
        {
            var (row, column) = Address(address);
            Run(() => { Window.Page(sheet).Edit(row, column, text); return 0; });
        }

        public object Value(WorksheetBase sheet, string address) => Run(() => sheet.Range[address].Value2);

        public double Num(WorksheetBase sheet, string address) => (double)Value(sheet, address);

        /// <summary>Column letter and row of an address, as numbers: "E10" is (10, 5).</summary>
        public static (int, int) Address(string address)
        {
            int column = 0, i = 0;
            for (; char.IsLetter(address[i]); i++) column = column * 26 + address[i] - 'A' + 1;
            return (int.Parse(address.Substring(i)), column);
        }

        public double[] Column(WorksheetBase sheet, char column, int first, int count) =>
            Run(() => Enumerable.Range(first, count).Select(r => (double)sheet.Range[column.ToString() + r].Value2).ToArray());

        public bool Enabled(WorksheetBase sheet, string button) => Run(() => sheet.Controls.Single(c => c.Name == button).Enabled);

        public bool Visible(WorksheetBase sheet, string control) => Run(() => sheet.Controls.Single(c => c.Name == control).Visible);

        /// <summary>Selects the sheet's tab, coming from another one.</summary>
        public void Activate(WorksheetBase sheet)
        {
            Run(() =>
            {
                var page = Window.Page(sheet);
                Window.Tabs.SelectedTab = Window.Tabs.TabPages.Cast<TabPage>().First(p => p != page);
                Window.Tabs.SelectedTab = page;
                return 0;
            });
        }

        /// <summary>
        /// The samples of the last sound played, read back from the sound stand-in's file. Mono
        /// writes the last half second of a sound when the player's device is released, so the
        /// released players are collected first.
        /// </summary>
        public static (double[], int) LastPlayed()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return ReadWav(File.ReadAllBytes(Played));
        }

        /// <summary>The first channel of a 16-bit PCM wav, to the end of the file, and its rate.</summary>
        public static (double[], int) ReadWav(byte[] bytes)
        {
            int rate = BitConverter.ToInt32(bytes, 24), align = BitConverter.ToInt16(bytes, 32), data = 12;
            while (System.Text.Encoding.ASCII.GetString(bytes, data, 4) != "data") data += 8 + BitConverter.ToInt32(bytes, data + 4);
            var x = new double[(bytes.Length - data - 8) / align];
            for (int i = 0; i < x.Length; i++) x[i] = BitConverter.ToInt16(bytes, data + 8 + align * i) / 32768.0;
            return (x, rate);
        }

        public void Dispose()
        {
            Run(() => { Window.Close(); return 0; });
            ui.Join();
        }
    }

    [CollectionDefinition("workbook")]
    public class WorkbookCollection : ICollectionFixture<OpenWorkbook>
    {
    }
}
