/*
 * Drives the IIR resonator sheet through the shared workbook fixture. Each test starts from the
 * sheet's defaults, then clicks buttons, types into cells and reads back cells and control states.
 * Design writes a magnitude response into column H over the frequencies of column G, and the sine
 * test compares column L against that response. Editing a coefficient or frequency cell disables
 * the two filter buttons until design runs again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExcelDSP.Tests
{
    [Collection("workbook")]
    public class IIRSheetTests
    {
        private readonly OpenWorkbook book;
        private IIRresonator iir => book.IIR;

        public IIRSheetTests(OpenWorkbook book)
        {
            this.book = book;
            // xUnit builds a new instance for each test, so every test first re-initializes the
            // sheet. The OK answers the one OK/Cancel box that Initialize raises, since Click
            // fails if an answer is left unused.
            book.Click(iir, "buttonInitialize", DialogResult.OK);
        }

        private bool Designed => book.Enabled(iir, "buttonPlayFilt") && book.Enabled(iir, "buttonAppliSin");

        /// <summary>The frequency of column G where column H is largest, for f >= 0.</summary>
        private double Peak()
        {
            var h = book.Column(iir, 'H', 8, 81);
            // H rows 8..88 line up with G from -4000 to 4000 Hz in 100 Hz steps, so indices 40..80
            // cover 0..4000 Hz. On a tie the lowest frequency wins, because OrderByDescending is
            // stable.
            return book.Num(iir, "G" + (8 + Enumerable.Range(40, 41).OrderByDescending(i => h[i]).First()));
        }

        [Fact]
        public void InitializeWritesTheDefaultsAndFormulas()
        {
            Assert.Equal(new[] { 8000.0, 1200, 50, 0 }, new[] { "C3", "C4", "C5", "C6" }.Select(a => book.Num(iir, a)));
            Assert.Equal(8000 / 2400.0, book.Num(iir, "C7"), 12);
            Assert.Equal(new object[] { "a1", "a2", "b0" }, new[] { "E8", "E9", "E10" }.Select(a => book.Value(iir, a)));
            // Worked through with the defaults: r ≈ 0.9806, a1 ≈ 1.1527 and a2 ≈ -0.9615, so F10 ≈
            // -0.191.
            double r = Math.Exp(-Math.PI * 50 / 8000), a1 = 2 * r * Math.Cos(2 * Math.PI * 1200 / 8000), a2 = -r * r;
            Assert.Equal(a1, book.Num(iir, "F8"), 12);
            Assert.Equal(a2, book.Num(iir, "F9"), 12);
            Assert.Equal(-a1 - a2, book.Num(iir, "F10"), 12);
            Assert.Equal(Enumerable.Range(0, 81).Select(i => -4000.0 + 100 * i), book.Column(iir, 'G', 8, 81));
            Assert.Equal(Enumerable.Range(1, 80).Select(i => 20.0 * i), book.Column(iir, 'K', 8, 80));
            Assert.Null(book.Value(iir, "G89"));
            Assert.False(book.Enabled(iir, "buttonPlayFilt") || book.Enabled(iir, "buttonAppliSin"));
        }

        [Fact]
        public void DesignDrawsTheResponseAndFollowsTheCells()
        {
            Assert.Empty(book.Click(iir, "buttonFilterDesign"));
            // Index 28 is G row 36, which is -4000 + 2800 = -1200 Hz. Index 52 is +1200 Hz, so the
            // response is mirrored around 0 Hz.
            var h = book.Column(iir, 'H', 8, 81);
            Assert.Equal(6.14, h[28], 2);   // -1200 Hz
            Assert.Equal(6.14, h[52], 2);   // 1200 Hz
            // At 0 Hz z = 1, so the gain is |b0| / |1 - a1 - a2| ≈ 0.191 / 0.809 ≈ 0.236.
            Assert.Equal(0.236, h[40], 3);  // 0 Hz
            Assert.Equal(1200.0, Peak());
            Assert.True(Designed);

            // Changing only the 1200 cell invalidates the design; redesigning moves the peak to
            // 600 Hz.
            book.Edit(iir, "C4", "600");
            Assert.False(Designed);
            book.Click(iir, "buttonFilterDesign");
            Assert.Equal(600.0, Peak());
            Assert.True(Designed);
        }

        [Theory]
        [InlineData("C3", "100", "サンプリング周波数セル")]
        [InlineData("F8", "abc", "フィルタ係数セル")]
        public void DesignRefusesABadCell(string cell, string text, string message)
        {
            book.Edit(iir, cell, text);
            Assert.StartsWith(message, Assert.Single(book.Click(iir, "buttonFilterDesign")));
            // H8 stays empty, so a refused design writes no response at all.
            Assert.Null(book.Value(iir, "H8"));
            Assert.False(Designed);
        }

        [Fact]
        public void FilteredSinesSettleToTheResponse()
        {
            book.Click(iir, "buttonFilterDesign");
            Assert.Empty(book.Click(iir, "buttonAppliSin"));
            var h = book.Column(iir, 'H', 8, 81);
            var l = book.Column(iir, 'L', 8, 80);
            // Column G steps by 100 from -4000, column K by 20 from 20: K row i is G row 40 + (i + 1) / 5.
            for (int i = 4; i < 80; i += 5)
                Assert.InRange(l[i] / h[40 + (i + 1) / 5], 0.97, 1.03);
            // Index 59 is 20 × 60 = 1200 Hz, the resonance frequency.
            Assert.Equal(59, Enumerable.Range(0, 80).OrderByDescending(i => l[i]).First());  // 1200 Hz
        }

        [Fact]
        public void EditingTheInputsDisablesTheFilterButtons()
        {
            book.Click(iir, "buttonFilterDesign");
            // Retyping the same label text leaves the design valid, whereas a new coefficient
            // value disables the buttons.
            book.Edit(iir, "E9", "a2");
            Assert.True(Designed);
            book.Edit(iir, "F9", "-0.9");
            Assert.False(Designed);

            // The wait label is forced visible, then the tabs are switched away and back;
            // activating the sheet must hide it.
            book.Run(() => iir.labelPleaseWait.Visible = true);
            book.Activate(iir);
            Assert.False(book.Visible(iir, "labelPleaseWait"));
        }
    }
}
