/*
 * Tests drive the AM sheet through the OpenWorkbook fixture that the "workbook" collection shares,
 * so cell values and button states carry over from one test to the next. The constructor clicks
 * buttonInitialize and answers OK, which returns the settings cells to their defaults and clears
 * the sample columns. Each test then clicks buttons, edits cells, and reads whole columns of 1024
 * rows starting at row 10. Click returns the texts of the message boxes the click showed, and a
 * DialogResult can be passed to answer a dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExcelDSP.Tests
{
    [Collection("workbook")]
    public class AMSheetTests
    {
        /// <summary>
        /// These are the buttons after generation. Tests expect every one of them to be disabled
        /// after Initialize, after a refused Generate, or after certain settings cells are edited.
        /// </summary>
        private static readonly string[] stages =
        {
            "buttonPlaySrc", "buttonModDSB", "buttonModSSB", "buttonAnalDSB", "buttonAnalSSB", "buttonDemDSB",
            "buttonDemDSB2", "buttonDemSSB", "buttonDemSSB2", "buttonPlayDemDSB", "buttonPlayDemSSB",
        };
        private readonly OpenWorkbook book;
        private AM am => book.AM;

        public AMSheetTests(OpenWorkbook book)
        {
            this.book = book;
            // The fixture is shared, so this reset keeps one test's edits and clicks from reaching
            // the next.
            book.Click(am, "buttonInitialize", DialogResult.OK);
        }

        /// <summary>
        /// A successful generation shows no message box at all.
        /// </summary>
        private void Generate() => Assert.Empty(book.Click(am, "buttonGenSrc"));

        /// <summary>The frequency of the largest bin of the column's 1024 rows from row 10.</summary>
        private double Dominant(char column)
        {
            var spectrum = new FFT(10).RunAbs(ExcelDSP.Detrend(book.Column(am, column, 10, 1024)));
            // Bins 1 to 511 skip bin 0 and the mirrored upper half. Each bin is 44100/1024 ≈ 43.07
            // Hz wide, so bin 10 gives 430.66 Hz.
            int peak = Enumerable.Range(1, 511).OrderByDescending(i => spectrum[i]).First();
            return peak * 44100.0 / 1024;
        }

        [Fact]
        public void InitializeWritesTheDefaultsOnOkOnly()
        {
            Generate();
            book.Edit(am, "C3", "1000");
            // Cancel must leave both the edited C3 and the generated samples as they were.
            book.Click(am, "buttonInitialize", DialogResult.Cancel);
            Assert.Equal(1000.0, book.Num(am, "C3"));
            Assert.NotNull(book.Value(am, "F10"));

            book.Click(am, "buttonInitialize", DialogResult.OK);
            Assert.Equal(new[] { 440.0, 0, 10, 1024, 10000, 44100 }, new[] { "C3", "C4", "C5", "C6", "C8", "C9" }.Select(a => book.Num(am, a)));
            Assert.Null(book.Value(am, "F10"));
            Assert.All(stages, b => Assert.False(book.Enabled(am, b)));
        }

        [Fact]
        public void GenerateWritesTheFirstWindowOfTheCosine()
        {
            Generate();
            var time = book.Column(am, 'E', 10, 1024);
            var src = book.Column(am, 'F', 10, 1024);
            var env = book.Column(am, 'G', 10, 1024);
            for (int i = 0; i < 1024; i++)
            {
                Assert.Equal(i / 44100.0, time[i], 12);  // cells keep 15 digits, as Excel's do
                Assert.Equal(Math.Cos(2 * Math.PI * 440 * i / 44100), src[i], 11);
                Assert.Equal(src[i] + 1, env[i], 11);
            }
            // The window covers rows 10 to 1033, so row 1034 (10 + 1024) must stay empty.
            Assert.Null(book.Value(am, "F1034"));
            Assert.True(book.Enabled(am, "buttonPlaySrc") && book.Enabled(am, "buttonModDSB") && book.Enabled(am, "buttonModSSB"));
            Assert.False(book.Enabled(am, "buttonAnalDSB"));
        }

        [Theory]
        [InlineData("C3", "30000", "Cos原波形の周波数セル")]
        [InlineData("C9", "", "サンプリング周波数セル")]
        [InlineData("C5", "0", "解析区間長の乗数セル")]
        public void GenerateRefusesABadCell(string cell, string text, string message)
        {
            book.Edit(am, cell, text);
            // A bad cell must yield exactly one message. No stage may be enabled and no samples
            // may be written.
            var shown = book.Click(am, "buttonGenSrc");
            Assert.StartsWith(message, Assert.Single(shown));
            Assert.All(stages, b => Assert.False(book.Enabled(am, b)));
            Assert.Null(book.Value(am, "F10"));
        }

        [Fact]
        public void GenerateAsksBeforeALongWindow()
        {
            book.Edit(am, "C5", "14");
            // Cancelling the confirmation must write no samples and leave modulation disabled.
            Assert.StartsWith("解析区間長の乗数に大きな値", Assert.Single(book.Click(am, "buttonGenSrc", DialogResult.Cancel)));
            Assert.Null(book.Value(am, "F10"));
            Assert.False(book.Enabled(am, "buttonModDSB"));
        }

        [Fact]
        public void DsbModulationAndSpectrum()
        {
            Generate();
            book.Click(am, "buttonModDSB");
            var src = book.Column(am, 'F', 10, 1024);
            var mod = book.Column(am, 'H', 10, 1024);
            for (int i = 0; i < 1024; i++)
                Assert.Equal((1 + src[i]) * Math.Cos(2 * Math.PI * 10000 * i / 44100), mod[i], 9);
            Assert.True(book.Enabled(am, "buttonAnalDSB") && book.Enabled(am, "buttonDemDSB") && book.Enabled(am, "buttonDemDSB2"));

            book.Click(am, "buttonAnalDSB");
            var freq = book.Column(am, 'L', 10, 1024);
            Assert.Equal(Enumerable.Range(0, 1024).Select(i => i * 44100.0 / 1024), freq);
            var spec = book.Column(am, 'M', 10, 1024);
            // The three largest peaks below fs/2: the carrier and the two sidebands, at the nearest bins.
            var peaks = Enumerable.Range(1, 510).Where(i => spec[i] > spec[i - 1] && spec[i] >= spec[i + 1])
                .OrderByDescending(i => spec[i]).Take(3).OrderBy(i => i);
            // Traced: 9560·1024/44100 ≈ 221.98 rounds to bin 222, 10000 gives ≈ 232.2 and bin 232,
            // and 10440 gives ≈ 242.42 and bin 242.
            Assert.Equal(new[] { 9560, 10000, 10440 }.Select(f => (int)Math.Round(f * 1024 / 44100.0)), peaks);
            // The spectrum of real samples is mirrored, so bin 232 must match bin 792 (1024 −
            // 232).
            Assert.Equal(spec[232], spec[1024 - 232], 6);
        }

        [Fact]
        public void SsbModulationKeepsOneSideband()
        {
            Generate();
            book.Click(am, "buttonModSSB");
            Assert.True(book.Enabled(am, "buttonAnalSSB") && book.Enabled(am, "buttonDemSSB2"));
            book.Click(am, "buttonAnalSSB");
            var spec = book.Column(am, 'N', 10, 1024);
            double lower = spec[(int)Math.Round(9560 * 1024 / 44100.0)], upper = spec[(int)Math.Round(10440 * 1024 / 44100.0)];
            // One sideband must be more than 20 times the other.
            Assert.True(Math.Max(lower, upper) > 20 * Math.Min(lower, upper), $"lower {lower}, upper {upper}");
            // The largest bin of the lower half must be the stronger sideband, so the carrier at
            // bin 232 must be weaker than it.
            Assert.Equal(Enumerable.Range(0, 512).OrderByDescending(i => spec[i]).First(), lower > upper ? 222 : 242);
        }

        [Fact]
        public void DemodulationBringsBackTheSource()
        {
            Generate();
            book.Click(am, "buttonModDSB");
            book.Click(am, "buttonModSSB");

            book.Click(am, "buttonDemDSB");
            // The first DSB demodulation step must leave no negative sample in column I.
            Assert.All(book.Column(am, 'I', 10, 1024), x => Assert.True(x >= 0));
            Assert.True(book.Enabled(am, "buttonPlayDemDSB"));
            book.Click(am, "buttonDemDSB2");
            Assert.Equal(430.7, Dominant('I'), 1);  // bin 10, the nearest to 440 Hz

            book.Click(am, "buttonDemSSB");
            Assert.All(book.Column(am, 'K', 10, 1024), x => Assert.True(x >= 0));
            book.Click(am, "buttonDemSSB2");
            Assert.Equal(430.7, Dominant('K'), 1);
            Assert.True(book.Enabled(am, "buttonPlayDemSSB"));
        }

        [Fact]
        public void EditingTheSettingsDisablesTheStages()
        {
            Generate();
            book.Click(am, "buttonModDSB");
            book.Edit(am, "C8", "12000");
            // Changing the carrier in C8 leaves DSB analysis enabled, while the edit of C4 below
            // disables every stage.
            Assert.True(book.Enabled(am, "buttonAnalDSB"));
            book.Edit(am, "C4", "0.5");
            Assert.All(stages, b => Assert.False(book.Enabled(am, b)));

            // The wait label is shown by hand, and activating the sheet must hide it again.
            book.Run(() => am.labelPleaseWait.Visible = true);
            book.Activate(am);
            Assert.False(book.Visible(am, "labelPleaseWait"));
        }
    }
}
