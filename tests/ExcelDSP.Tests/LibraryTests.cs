/*
 * Exercises the signal library directly, without the workbook. It covers FFT size and zero
 * padding, Butterworth and FIR filters, AM and FM modulation, the resonator and formant filters,
 * and the statistics and window helpers. Filter tests feed sines from Sine through Apply and
 * measure the output with Settled, which skips the start-up transient. Frequency responses are
 * read from Characteristics at ω = 2πf/fs.
 */
using System;
using System.Linq;
using System.Numerics;
using Xunit;

namespace ExcelDSP.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Starts at phase 0. Settled works because a sine of amplitude A has variance A²/2, so a
        /// unit sine gives sqrt(2 × 0.5) = 1.
        /// </summary>
        private static double[] Sine(double f, int fs, int n, double amplitude = 1) =>
            Enumerable.Range(0, n).Select(i => amplitude * Math.Sin(2 * Math.PI * f * i / fs)).ToArray();

        /// <summary>The amplitude a signal settles to: sqrt(2 Var) of its second half.</summary>
        private static double Settled(double[] y) => Math.Sqrt(2 * ExcelDSP.Var(y.Skip(y.Length / 2).ToArray()));

        [Fact]
        public void FftFindsBothPeaksOfACosineAndZeroPads()
        {
            var x = Enumerable.Range(0, 16).Select(i => Math.Cos(2 * Math.PI * 3 * i / 16)).ToArray();
            // FFT(4) is a 16-point transform. A cosine at bin 3 puts N/2 = 8 at bin 3 and at its
            // mirror 16 - 3 = 13, and zero everywhere else.
            var spectrum = new FFT(4).RunAbs(x);
            for (int m = 0; m < 16; m++)
                Assert.Equal(m == 3 || m == 13 ? 8 : 0, spectrum[m], 9);

            // FFT(3) takes three inputs and returns 8 points, equal to a direct 8-point DFT of 1,
            // 2, 3 followed by zeros.
            var padded = new FFT(3).Run(new[] { new Complex(1, 0), new Complex(2, 0), new Complex(3, 0) });
            Assert.Equal(8, padded.Length);
            for (int m = 0; m < 8; m++)
            {
                var expected = Enumerable.Range(0, 3).Aggregate(Complex.Zero, (s, i) => s + (i + 1) * Complex.Exp(-2 * Math.PI * Complex.ImaginaryOne * m * i / 8));
                Assert.Equal(0, (padded[m] - expected).Magnitude, 9);
            }
        }

        [Fact]
        public void ButterworthPassesBelowTheCutoffAndCutsAbove()
        {
            var lpf = new Butterworth_LPF(4, 1000, 8000);
            // Sampled at 8000 Hz with 1000 as cutoff, 100 Hz must come through at unit amplitude
            // and 3000 Hz must fall below 0.01.
            Assert.Equal(1, Settled(lpf.Apply(Sine(100, 8000, 8000))), 2);
            Assert.True(Settled(lpf.Apply(Sine(3000, 8000, 8000))) < 0.01);
        }

        [Fact]
        public void FirLowAndHighPass()
        {
            Func<double, double> w = f => 2 * Math.PI * f / 8000;
            var lpf = new FIR_LPF(50, 1000, 8000);
            var hpf = new FIR_HPF(50, 1000, 8000);
            // Precision 1 compares values rounded to one decimal: about 1 in the pass band and 0
            // in the stop band, for both the response and the filtered sines.
            Assert.Equal(1, lpf.Characteristics(w(400)).Magnitude, 1);
            Assert.Equal(0, lpf.Characteristics(w(3000)).Magnitude, 1);
            Assert.Equal(0, hpf.Characteristics(w(400)).Magnitude, 1);
            Assert.Equal(1, hpf.Characteristics(w(3000)).Magnitude, 1);

            Assert.Equal(1, Settled(lpf.Apply(Sine(400, 8000, 4000))), 1);
            Assert.Equal(0, Settled(lpf.Apply(Sine(3000, 8000, 4000))), 1);
            Assert.Equal(1, Settled(hpf.Apply(Sine(3000, 8000, 4000))), 1);
            Assert.Equal(0, Settled(hpf.Apply(Sine(400, 8000, 4000))), 1);
        }

        [Fact]
        public void AmDsbModulatesAndDemodulatesATone()
        {
            var dsb = new AM_DSB(10000, 44100);
            var src = Sine(200, 44100, 22050, 0.5);
            var mod = dsb.Mod(src);
            for (int i = 0; i < src.Length; i += 97)
                Assert.Equal((1 + src[i]) * Math.Cos(2 * Math.PI * 10000 * i / 44100), mod[i], 12);
            // Rectif is the sample-wise absolute value of the modulated signal.
            Assert.Equal(mod.Select(Math.Abs), dsb.Rectif(mod));

            var dem = dsb.Demod(mod);
            // The recovered tone follows the source: their correlation over the settled half is near 1.
            var a = src.Skip(11025).ToArray();
            var b = dem.Skip(11025).ToArray();
            double corr = a.Zip(b, (p, q) => p * q).Sum() / Math.Sqrt(a.Sum(p => p * p) * b.Sum(q => q * q));
            Assert.True(Math.Abs(corr) > 0.9, "correlation " + corr);
        }

        [Fact]
        public void FmHasConstantAmplitudeAndFollowsTheMessage()
        {
            // One second at 44100 Hz: -1 for the first half and +1 for the second.
            var square = Enumerable.Range(0, 44100).Select(i => i < 22050 ? -1.0 : 1.0).ToArray();
            var fm = new FM(1000, 44100).Mod(square);
            Assert.All(fm, v => Assert.InRange(v, -1, 1));
            Assert.Equal(1, fm.Max(), 3);
            // level 0.5: the frequency is 1000 (1 - 0.5) Hz, then 1000 (1 + 0.5) Hz, over half a second each.
            Func<int, int> crossings = start => Enumerable.Range(start + 1, 22049).Count(i => Math.Sign(fm[i]) != Math.Sign(fm[i - 1]));
            Assert.InRange(crossings(0), 498, 502);
            Assert.InRange(crossings(22050), 1498, 1502);
        }

        [Fact]
        public void IirResonatorAndVowel()
        {
            // With 2 as the third argument, the magnitude at 0 Hz is exactly 2. Scanning 0..3990
            // Hz in 10 Hz steps peaks at 1000 Hz.
            var iir = new IIR(1000, 50, 2, 8000);
            Func<double, double> gain = f => iir.Characteristics(2 * Math.PI * f / 8000).Magnitude;
            Assert.Equal(2, gain(0), 12);
            Assert.Equal(1000, Enumerable.Range(0, 400).Select(i => 10.0 * i).OrderByDescending(gain).First());
            // The settled amplitude of a filtered 1000 Hz sine equals the response magnitude at
            // 1000 Hz.
            Assert.Equal(gain(1000), Settled(iir.Apply(Sine(1000, 8000, 8000))), 2);

            var f1 = new Formant { freq = 700, bw = 100 };
            var f2 = new Formant { freq = 1200, bw = 100 };
            Func<Formant, double, double> h = (fm, f) => new IIR(fm.freq, fm.bw, 1, 8000).Characteristics(2 * Math.PI * f / 8000).Magnitude;
            var vowel = new Vowel(new[] { f1, f2 }, 8000);
            foreach (var f in new[] { 700.0, 1200.0 })
                Assert.Equal(h(f1, f) * h(f2, f), Settled(vowel.Modulate(Sine(f, 8000, 8000))), 2);
        }

        [Fact]
        public void Statistics()
        {
            // Var divides by n: 1 and 3 have mean 2 and squared deviations 1 and 1, so (1 + 1) / 2
            // = 1.
            Assert.Equal(2, ExcelDSP.Mean(new[] { 1.0, 3 }));
            Assert.Equal(1, ExcelDSP.Var(new[] { 1.0, 3 }));
            var x = new[] { 1.0, 2, 6 };
            // Detrend subtracts the mean 3 in place and returns the same array object.
            Assert.Same(x, ExcelDSP.Detrend(x));
            Assert.Equal(new[] { -2.0, -1, 3 }, x);
            Assert.Equal(3, ExcelDSP.NormInf(x));
            Assert.Equal(0, ExcelDSP.NormInf(new double[0]));

            // Sinc is sin(πx)/(πx) with 1 at 0: at 0.5 that is 1/(π/2) = 2/π, and at whole numbers
            // other than 0 it is zero.
            Assert.Equal(1, ExcelDSP.Sinc(0));
            Assert.Equal(2 / Math.PI, ExcelDSP.Sinc(0.5), 12);
            Assert.Equal(0, ExcelDSP.Sinc(3), 12);

            // The values fit 0.54 - 0.46 cos(2πn/N): 0.08 at n = 0 and 1 at n = N/2. The array
            // form scales by this window with N equal to the length, so 4 points give 0.08, 0.54,
            // 1, 0.54.
            Assert.Equal(0.08, ExcelDSP.Hamming(0, 8), 12);
            Assert.Equal(1, ExcelDSP.Hamming(4, 8), 12);
            Assert.Equal(new[] { 0.08 * 5, 0.54 * 5, 1.0 * 5, 0.54 * 5 }, ExcelDSP.Hamming(new[] { 5.0, 5, 5, 5 }).Select(v => Math.Round(v, 12)));

            var y = new[] { 1.0, 2, 3 };
            // With both flags false, each lag sum is divided by n = 3: (1 + 4 + 9)/3, (2 + 6)/3
            // and 3/3.
            Assert.Equal(new[] { 14 / 3.0, 8 / 3.0, 1 }, ExcelDSP.AutoCorr(y, 2, false, false));
            // The last flag divides every lag by lag 0, giving 1, 8/14 and 3/14.
            Assert.Equal(new[] { 1, 8 / 14.0, 3 / 14.0 }, ExcelDSP.AutoCorr(y, 2, false, true));
            // With the flags left at their defaults, the normalized lags are further scaled by 1,
            // 0.54 and 0.08.
            var windowed = ExcelDSP.AutoCorr(y, 2);
            Assert.Equal(1, windowed[0]);
            Assert.Equal(8 / 14.0 * 0.54, windowed[1], 12);
            Assert.Equal(3 / 14.0 * 0.08, windowed[2], 12);

            var t = ExcelDSP.Toeplitz(new[] { 1, 0.5, 0.25 });
            // Toeplitz puts r[|i - j|] at row i, column j, so the matrix is symmetric with 1 on
            // the diagonal.
            Assert.Equal(new[,] { { 1, 0.5, 0.25 }, { 0.5, 1, 0.5 }, { 0.25, 0.5, 1 } }, t);
        }
    }
}
