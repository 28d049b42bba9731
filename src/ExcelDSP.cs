/*
 * Static signal helpers for double arrays: sinc, mean, variance, mean removal, peak magnitude,
 * windowed autocorrelation, symmetric Toeplitz matrix and Hamming window. The file also holds a
 * low-pass filter built from cascaded second-order sections. The extension class forwards three of
 * the helpers so they can be called on an array directly. Detrend changes its argument in place,
 * and so does its extension form, while Hamming and the filter's Apply return new arrays. The
 * filter is set up once in its constructor, after which Apply can be called repeatedly on any
 * input.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using System.Numerics;

// Core module: DSP utils, Butterworth filter
namespace ExcelDSP
{
    // Digital signal processing library
    class ExcelDSP
    {
        /// <summary>
        /// Normalized sinc, sin(πx)/(πx). Within 1e-8 of zero the Taylor form 1 − (πx)²/6 replaces
        /// the division, so Sinc(0) is 1 instead of 0/0.
        /// </summary>
        public static double Sinc(double x)
        {
            double retval = 0;
            double inst = Math.PI * x;
            if (Math.Abs(x) <= 1e-8)
                retval = 1 - inst * inst / 6;
            else
                retval = Math.Sin(inst) / inst;
            return retval;
        }

        /// <summary>
        /// Arithmetic mean; an empty array gives 0/0, which is NaN.
        /// </summary>
        public static double Mean(double[] x)
        {
            double retval = 0;
            for (int i = 0; i < x.Length; i++)
            {
                retval += x[i];
            }
            return retval / x.Length;
        }

        /// <summary>
        /// Population variance, taken as the mean of squares minus the squared mean, so {1, 2, 3}
        /// gives 14/3 − 4 = 2/3.
        /// </summary>
        public static double Var(double[] x)
        {
            double d0 = 0;
            int i;
            for (i = 0; i < x.Length; i++)
            {
                d0 += x[i] * x[i];
            }
            double m = Mean(x);
            double retval = d0 / x.Length - m * m;
            return retval;
        }

        /// <summary>
        /// Subtracts the mean from every element in place and returns the same array, so the
        /// caller's data is changed.
        /// </summary>
        public static double[] Detrend(double[] x)
        {
            double mean = Mean(x);
            for (int i = 0; i < x.Length; i++)
            {
                x[i] -= mean;
            }
            return x;
        }

        /// <summary>
        /// Largest absolute value; an empty array gives 0.
        /// </summary>
        public static double NormInf(double[] x)
        {
            double retval = 0;
            for (int i = 0; i < x.Length; i++)
            {
                double a = Math.Abs(x[i]);
                retval = a > retval ? a : retval;
            }
            return retval;
        }

        /// <summary>
        /// Biased autocorrelation for lags 0..rag_max, with each sum divided by x.Length; lags at
        /// or beyond x.Length stay 0. With normalize set, lags above zero are divided by the raw
        /// lag-0 value, which this loop computes first.
        /// </summary>
        public static double[] AutoCorr(double[] x, int rag_max, bool window = true, bool normalize = true)
        {
            int i, j;
            double[] retval = new double[rag_max + 1];
            for (i = 0; i < rag_max + 1; i++)
            {
                retval[i] = 0;
                for (j = i; j < x.Length; j++)
                {
                    retval[i] += x[j - i] * x[j];
                }
                retval[i] /= x.Length;
                if (normalize && i > 0)
                    retval[i] /= retval[0];

                // window function at both side of lag
                if (window)
                {
                    // Right half of a Hamming window of length 2·rag_max: weight 1 at lag 0 and
                    // 0.08 at lag rag_max. With rag_max = 4, lag 2 gets Hamming(6, 8) = 0.54.
                    retval[i] *= Hamming(i + rag_max, 2 * rag_max);
                }
            }
            if (normalize)
                retval[0] = 1;
            return retval;
        }

        /// <summary>
        /// Symmetric matrix with entry [i, j] = r[|i − j|]; r = {1, 0.5, 0.2} gives a first row of
        /// 1, 0.5, 0.2 and a second row of 0.5, 1, 0.5.
        /// </summary>
        public static double[,] Toeplitz(double[] r)
        {
            double[,] retval = new double[r.Length, r.Length];
            for (int i = 0; i < r.Length; i++)
            {
                retval[i, i] = r[0];
                for (int j = i + 1; j < r.Length; j++)
                {
                    retval[i, j] = r[j - i];
                    retval[j, i] = r[j - i];    // symmetric
                }
            }
            return retval;
        }

        /// <summary>
        /// Weight 0.54 − 0.46·cos(2π·ind/len): 0.08 at ind 0 and 1 at ind = len/2.
        /// </summary>
        public static double Hamming(int ind, int len)
        {
            return 0.54 - 0.46 * Math.Cos(2 * Math.PI * ind / len);
        }

        /// <summary>
        /// Applies a periodic Hamming window of the array's own length into a new array; length 4
        /// gives weights 0.08, 0.54, 1, 0.54.
        /// </summary>
        public static double[] Hamming(double[] x)
        {
            double[] Hx = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                Hx[i] = Hamming(i, x.Length) * x[i];
            }
            return Hx;
        }
    
    }

    // ExcelDSP's array utilities as extension methods on double[]
    static class ExcelDSPExtensions
    {
        /// <summary>
        /// Forwards to ExcelDSP.Detrend, so the receiver array itself is changed.
        /// </summary>
        public static double[] Detrend(this double[] x)
        {
            return ExcelDSP.Detrend(x);
        }

        public static double NormInf(this double[] x)
        {
            return ExcelDSP.NormInf(x);
        }

        public static double[] Hamming(this double[] x)
        {
            return ExcelDSP.Hamming(x);
        }
    }

    // Butterworth LPF as a cascade of 2nd order sections
    class Butterworth_LPF : ExcelDSP
    {
        /// <summary>
        /// Set at the end of the constructor; Apply returns null while it is false.
        /// </summary>
        private bool ready;
        /// <summary>
        /// Number of second-order sections, N/2; an odd N drops the remaining pole, so N = 5 gives
        /// two sections.
        /// </summary>
        private int K;
        /// <summary>
        /// Per-section coefficients: c scales the numerator x[n−2] + 2x[n−1] + x[n], b multiplies
        /// y[n−1] and a multiplies y[n−2].
        /// </summary>
        private int[] n;
        private double[] a;
        private double[] b;
        private double[] c;

        public Butterworth_LPF(int N, int fc, int fs)
        {
            K = N / 2;
            double T, wc;
            T = 1.0 / fs;
            wc = 2 * Math.PI * fc;
            a = new double[K];
            b = new double[K];
            c = new double[K];
            n = new int[K];

            // Each section is the bilinear transform s = (2/T)(1 − z⁻¹)/(1 + z⁻¹), without
            // prewarping, of wc²/(s² − 2wc·cosθ·s + wc²) with θ = π(2n+1)/(2N). Because n runs
            // from N/2 upward, θ lies between π/2 and π and cosθ is negative; N = 4 gives 5π/8 and
            // 7π/8. Since 1 + b + a equals 4c, each section has gain 1 at zero frequency.
            for (int k = 0; k < K; k++)
            {
                n[k] = N / 2 + k;
                double inst = wc * T;
                double den = 4 - 4 * inst * Math.Cos(Math.PI * (2 * n[k] + 1) / (2 * N)) + inst * inst;
                a[k] = (4 + 4 * inst * Math.Cos(Math.PI * (2 * n[k] + 1) / (2 * N)) + inst * inst) / den;
                b[k] = (-8 + 2 * inst * inst) / den;
                c[k] = inst * inst / den;
            }   // K is the depth of cascade.
            ready = true;
        }

        /// <summary>
        /// Runs the sections one after another on a copy of x, so the input is left unchanged.
        /// Needs at least two samples, since y[1] is written unconditionally.
        /// </summary>
        public double[] Apply(double[] x)
        {
            if (!ready)
                return null;
            double[] y = new double[x.Length];
            double[] xx = (double[])x.Clone();

            // These two outputs stay 0 through every section because the recursion starts at n =
            // 2.
            y[0] = 0;   // remove direct wave
            y[1] = 0;
            // y[n] = c (x[n-2] + 2x[n-1] + x[n]) - by[n-1] - ay[n-2]
            for (int k = 0; k < K; k++)
            {
                for (int n = 2; n < x.Length; n++)
                {
                    double inst = xx[n - 2] + 2 * xx[n - 1] + xx[n];
                    // y[n−1] and y[n−2] were already rewritten earlier in this pass, so the
                    // recursion feeds back this section's own outputs.
                    y[n] = -b[k] * y[n - 1] - a[k] * y[n - 2] + c[k] * inst;
                }
                // The section output becomes the next section's input; after the loop, y holds the
                // last section's output.
                y.CopyTo(xx, 0);    // cascade
            }
            return y;
        }
    }
}
