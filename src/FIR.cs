/*
 * Finite impulse response filters are described by tap offsets m and coefficients bm. The two
 * subclasses fill 2M+1 symmetric taps with an ideal low-pass or high-pass response cut off with no
 * window. Apply convolves centred on each sample, and Characteristics evaluates the frequency
 * response from the same taps.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Numerics;

// Various filters

namespace ExcelDSP
{
    // Simple FIR filter
    class FIR : ExcelDSP
    {
        public int[] m;
        public double[] bm;
        public int M
        {
            get
            {
                // Half-width of the tap set, so bm holds 2M + 1 taps.
                return (bm.Length - 1) / 2;
            }
        }

        public FIR(int[] m = null, double[] bm = null)
        {
            this.m = m;
            this.bm = bm;
        }

        /// <summary>
        /// Detrend changes the caller's array in place. The first and last M outputs stay 0, and
        /// the rest are Σ bm[k]·x[i−M+k]; this uses bm only and assumes the taps sit at offsets
        /// −M..M.
        /// </summary>
        public double[] Apply(double[] x)
        {
            x = ExcelDSP.Detrend(x);    // DC cut
            double[] y = new double[x.Length];
            for (int i = 0; i < y.Length; i++)
            {
                y[i] = 0;
                if (i >= M && i < y.Length - M)
                {
                    for (int k = 0; k < 2 * M + 1; k++)
                    {
                        y[i] += bm[k] * x[i - M + k];
                    }
                }
            }
            return y;
        }

        /// <summary>
        /// H(f) = Σ bm[i]·e^(−j·m[i]·f), with f in radians per sample.
        /// </summary>
        public Complex Characteristics(double f)
        {
            Complex ret = Complex.Zero;
            for (int i = 0; i < bm.Length; i++)
            {
                ret += new Complex(bm[i] * Math.Cos(-m[i] * f), bm[i] * Math.Sin(-m[i] * f));
            }
            return ret;
        }
    }

    // Simple LPF by FIR
    class FIR_LPF : FIR
    {
        public FIR_LPF( int M, int fc, int fs)
            : base( null, null)
        {
            // With fs = 8000 and fc = 1000, d = 4, so bm[0] = 0.25, bm[±2] ≈ 0.159 and bm[±4] ≈ 0.
            double d = fs / (2.0 * fc);
            m = new int[2 * M + 1];
            bm = new double[2 * M + 1];
            for (int k = 0; k < 2 * M + 1; k++)
            {
                m[k] = k - M;
                bm[k] = (1.0 / d) * Sinc(m[k] / d);
            }
        }
    }

    // HPF by FIR
    class FIR_HPF : FIR
    {
        public FIR_HPF(int M, int fc, int fs)
            : base( null, null)
        {
            // Multiplying low-pass taps of cutoff f0 = fs/2 − fc by (−1)^m moves the response by
            // fs/2, so the passband lies above fc; fs = 8000 and fc = 3000 give f0 = 1000. Integer
            // division truncates fs/2 for an odd fs.
            int f0 = fs / 2 - fc;
            double d = fs / (2.0 * f0);
            m = new int[2 * M + 1];
            bm = new double[2 * M + 1];
            for (int k = 0; k < 2 * M + 1; k++)
            {
                m[k] = k - M;
                bm[k] = (1.0 / d) * Sinc(m[k] / d) * Math.Pow(-1, m[k]);
            }
        }
    }
}
