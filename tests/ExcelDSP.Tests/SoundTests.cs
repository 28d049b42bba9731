/*
 * Checks source loading, modulation and playback on the AM sheet, and chord playback on the IIR
 * sheet, through the shared workbook fixture. Loaded or generated sources are compared with the
 * 1024-sample window that the AM sheet shows from row 10. Played sounds are read back with
 * OpenWorkbook.LastPlayed from the file that sound output goes to. Amplitude measures one
 * frequency in a signal, so tones can be compared with expected gains.
 */
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using Xunit;

namespace ExcelDSP.Tests
{
    [Collection("workbook")]
    public class SoundTests
    {
        private readonly OpenWorkbook book;
        private AM am => book.AM;
        private IIRresonator iir => book.IIR;

        public SoundTests(OpenWorkbook book)
        {
            this.book = book;
            book.Click(am, "buttonInitialize", DialogResult.OK);
            book.Click(iir, "buttonInitialize", DialogResult.OK);
            // Both sheets are reset before the played file is removed. Any file found later
            // therefore comes from this test, and a sound that is never played leaves nothing to
            // read.
            File.Delete(OpenWorkbook.Played);
        }

        /// <summary>Amplitude of the frequency f in x, by projection onto e^(-j 2 pi f t).</summary>
        private static double Amplitude(double[] x, double f, int rate)
        {
            var sum = Complex.Zero;
            // A sine of amplitude A at f makes the sum about A·N/2 when x spans whole cycles, so
            // 2|sum|/N comes out near A. A unit 440 Hz tone gives about 1.
            for (int i = 0; i < x.Length; i++) sum += x[i] * Complex.Exp(-2 * Math.PI * Complex.ImaginaryOne * f * i / rate);
            return 2 * sum.Magnitude / x.Length;
        }

        /// <summary>What the AM sheet must show from row 10 for a source x at a start index; past x's end, zeros.</summary>
        private void AssertWindow(double[] x, int rate, int start)
        {
            // The sheet normalizes against the whole source: it subtracts the mean, then divides
            // by the largest deviation from that mean.
            double mean = x.Average(), peak = x.Max(v => Math.Abs(v - mean));
            var time = book.Column(am, 'E', 10, 1024);
            var src = book.Column(am, 'F', 10, 1024);
            var env = book.Column(am, 'G', 10, 1024);
            for (int i = 0; i < 1024; i++)
            {
                // Row 10 + i must hold the time (start + i)/rate, the normalized sample (or 0 past
                // the end), and that sample plus 1 in column G.
                Assert.Equal((double)(start + i) / rate, time[i], 10);
                Assert.Equal(start + i < x.Length ? (x[start + i] - mean) / peak : 0, src[i], 10);
                Assert.Equal(src[i] + 1, env[i], 10);
            }
            Assert.Equal(rate, book.Num(am, "C9"));
            Assert.True(book.Enabled(am, "buttonPlaySrc") && book.Enabled(am, "buttonModDSB") && book.Enabled(am, "buttonModSSB"));
        }

        [Fact]
        public void LoadTheSampleFromTheStartTimeClampedToTheEnd()
        {
            var bytes = new MemoryStream();
            typeof(AM).Assembly.GetManifestResourceStream("Signal1a_piano.wav").CopyTo(bytes);
            var (x, rate) = OpenWorkbook.ReadWav(bytes.ToArray());

            // C4 is a start time in seconds: 0.5 s at the file's rate starts the window at sample
            // rate/2, with no message.
            book.Edit(am, "C4", "0.5");
            Assert.Empty(book.Click(am, "buttonLoadDefaultSrc"));
            AssertWindow(x, rate, rate / 2);

            // 5 s lies past the end, so one message is shown, the window is clamped to the last
            // 1024 samples, and C4 is rewritten to that start time.
            book.Edit(am, "C4", "5");
            Assert.Single(book.Click(am, "buttonLoadDefaultSrc"));
            AssertWindow(x, rate, x.Length - 1024);
            Assert.Equal((double)(x.Length - 1024) / rate, book.Num(am, "C4"), 10);

            // A cosine generated afterwards is shown and modulated from its start.
            book.Edit(am, "C9", "44100");
            book.Click(am, "buttonGenSrc");
            book.Click(am, "buttonModDSB");
            // H10 = 2 fits (1 + source) × carrier with both equal to 1 on the first sample.
            Assert.Equal(2.0, book.Num(am, "H10"), 10);
        }

        /// <summary>A 16-bit stereo wav at 16000 Hz of n samples in /tmp; its first channel as the sheet reads it.</summary>
        private static (string, double[]) StereoFile(int n)
        {
            var path = Path.Combine(Path.GetTempPath(), "exceldsp-stereo.wav");
            var x = Enumerable.Range(0, n).Select(i => 0.5 * Math.Sin(2 * Math.PI * 1000 * i / 16000.0) + 0.1).ToArray();
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // A 44-byte header: RIFF size 36 + data bytes, a 16-byte fmt chunk declaring PCM,
                // 2 channels, 16000 Hz, 64000 bytes/s, and 4-byte frames of 16 bits each.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 4 * x.Length); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)2); w.Write(16000); w.Write(64000); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(4 * x.Length);
                // The left channel carries the offset sine and the right a constant -32000, so
                // only the first channel matches the expected values. The 0.1 offset exercises the
                // mean removal.
                foreach (var v in x) { w.Write((short)(v * 32767)); w.Write((short)-32000); }
            }
            // Expected samples go through the same 16-bit rounding and /32768 scaling as ReadWav,
            // so they compare to 10 decimals.
            return (path, x.Select(v => (short)(v * 32767) / 32768.0).ToArray());
        }

        [Fact]
        public void LoadAFileShorterThanTheWindowAndAnalyseIt()
        {
            var (path, expected) = StereoFile(600);
            // 600 samples fill less than the 1024-sample window, so one warning appears and the
            // window is zero after sample 600.
            Assert.StartsWith("解析区間が全体のデータの範囲からはみ出している", Assert.Single(book.Click(am, "buttonLoadFileSrc", path)));
            AssertWindow(expected, 16000, 0);
            Assert.Empty(book.Click(am, "buttonModDSB"));
            Assert.Empty(book.Click(am, "buttonAnalDSB"));
            // L11 must equal 16000/1024 = 15.625.
            Assert.Equal(16000.0 / 1024, book.Num(am, "L11"), 10);
        }

        [Fact]
        public void LoadAStereoFileAtAnotherRateAndCancel()
        {
            var (path, expected) = StereoFile(16000);
            book.Click(am, "buttonLoadFileSrc", path);
            AssertWindow(expected, 16000, 0);

            // A null answer cancels the file dialog. The window keeps the previous file's samples,
            // as it also does after the failed read of a non-wav file below.
            book.Click(am, "buttonLoadFileSrc", new object[] { null });
            AssertWindow(expected, 16000, 0);

            File.WriteAllText(path, "not a wav file");
            Assert.StartsWith("wav ファイルの読込に失敗", Assert.Single(book.Click(am, "buttonLoadFileSrc", path)));
            AssertWindow(expected, 16000, 0);
        }

        [Fact]
        public void PlayTheSourceAndTheDemodulatedSounds()
        {
            book.Click(am, "buttonGenSrc");
            book.Click(am, "buttonPlaySrc");
            // The generated source plays at 44100 Hz for about 2 s (88200 samples), carrying a 440
            // Hz tone of amplitude about 1.
            var (played, rate) = OpenWorkbook.LastPlayed();
            Assert.Equal(44100, rate);
            Assert.InRange(played.Length, 88100, 88200);  // Mono's player leaves out a last partial block
            Assert.Equal(1.0, Amplitude(played, 440, rate), 2);

            book.Click(am, "buttonModDSB");
            book.Click(am, "buttonDemDSB2");
            book.Click(am, "buttonPlayDemDSB");
            (played, rate) = OpenWorkbook.LastPlayed();
            Assert.InRange(played.Length, 88100, 88200);
            // The demodulated sound is scaled to a peak of 1 and still carries a strong 440 Hz
            // component.
            Assert.Equal(1.0, played.Max(Math.Abs), 2);
            Assert.True(Amplitude(played, 440, rate) > 0.5);

            book.Click(am, "buttonModSSB");
            book.Click(am, "buttonDemSSB2");
            // Deleting first makes LastPlayed read only this play's output rather than the file
            // left by the DSB play.
            File.Delete(OpenWorkbook.Played);
            book.Click(am, "buttonPlayDemSSB");
            (played, rate) = OpenWorkbook.LastPlayed();
            Assert.Equal(1.0, played.Max(Math.Abs), 2);
            Assert.True(Amplitude(played, 440, rate) > 0.5);
        }

        [Fact]
        public void HearTheChordBeforeAndAfterTheFilter()
        {
            // Cancelling the confirmation box plays nothing, so no file appears.
            book.Click(iir, "buttonPlaySrc", DialogResult.Cancel);
            Assert.False(File.Exists(OpenWorkbook.Played));
            // OK answers the same box, whose text lists the three chord frequencies; 8000 Hz × 2 s
            // gives 16000 samples.
            Assert.Contains("329.6 Hz, 784.0 Hz, 2093.6 Hz", book.Click(iir, "buttonPlaySrc", DialogResult.OK).Single());
            var (played, rate) = OpenWorkbook.LastPlayed();
            Assert.Equal(8000, rate);
            Assert.Equal(16000, played.Length);
            Assert.True(Amplitude(played, 784, rate) > 0.5);

            book.Click(iir, "buttonFilterDesign");
            book.Click(iir, "buttonPlayFilt");
            (played, rate) = OpenWorkbook.LastPlayed();
            Assert.Equal(16000, played.Length);
            double a1 = book.Num(iir, "F8"), a2 = book.Num(iir, "F9"), b0 = book.Num(iir, "F10");
            foreach (var f in new[] { 329.6, 784.0, 2093.6 })
            {
                // z is e^(-jω), so each chord tone's played amplitude must match |b0| / |1 - a1 z
                // - a2 z²| built from the sheet's coefficients.
                var z = Complex.Exp(-2 * Math.PI * Complex.ImaginaryOne * f / rate);
                var gain = Math.Abs(b0) / (1 - a1 * z - a2 * z * z).Magnitude;
                Assert.Equal(gain, Amplitude(played, f, rate), 2);
            }

            File.Delete(OpenWorkbook.Played);
            // A sampling frequency of 100 makes playing refuse with the sampling-frequency message
            // as its last box, and no file is written.
            book.Edit(iir, "C3", "100");
            Assert.StartsWith("サンプリング周波数セル", book.Click(iir, "buttonPlaySrc", DialogResult.OK).Last());
            Assert.False(File.Exists(OpenWorkbook.Played));
        }
    }
}
