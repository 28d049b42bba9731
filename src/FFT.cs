/*
 * Radix-2 fast Fourier transform of fixed size 2^lenlog. The constructor precomputes the twiddle
 * factors. Run zero-pads or truncates the input to that size, transforms a fresh array in place
 * with a recursive decimation-in-frequency butterfly, and then undoes the bit-reversed output
 * order. RunAbs wraps Run for real input and returns the magnitudes of all 2^lenlog bins,
 * including the mirrored upper half.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Numerics;

// Fast Fourier transform

namespace ExcelDSP
{
    // radix-2 FFT core
    class FFT : ExcelDSP
    {
        protected int length
        {
            get
            {
                return 1 << lenlog;
            }
        }
        protected Complex[] w;  // fft coefficient
        protected int lenlog;   // logarithm of length

        public FFT(int lenlog)
        {
            // With lenlog ≤ 0 the field stays 0, so the size is 1 and there are no twiddles.
            if (lenlog > 0)
                this.lenlog = lenlog;
            this.w = new Complex[length / 2];
            for (int i = 0; i < length / 2; i++)
            {
                // w[i] = e^(−2πj·i/length) for i below length/2.
                this.w[i] = Complex.Exp(-2 * Math.PI * Complex.ImaginaryOne * i / length);
            }
        }

        public double[] RunAbs(double[] s_real)
        {
            Complex[] s_complex = new Complex[s_real.Length];
            for (int i = 0; i < s_real.Length; i++)
            {
                s_complex[i] = new Complex(s_real[i], 0);
            }
            Complex[] Fc = Run(s_complex);
            double[] Far = new double[Fc.Length];
            for (int i = 0; i < Fc.Length; i++)
            {
                Far[i] = Complex.Abs(Fc[i]);
            }

            return Far;
        }

        public Complex[] Run(Complex[] s_complex)
        {
            Complex[] x = new Complex[length];
            for (int i = 0; i < length; i++)
            {
                x[i] = i < s_complex.Length ? s_complex[i] : new Complex();
            }
            Complex[] Fc = butterfly(x, 0, lenlog);
            Complex[] F = new Complex[Fc.Length];
            for (int i = 0; i < Fc.Length; i++)
            {
                // The butterfly leaves bin k at position bitreverse(k), and this permutation puts
                // every bin back in natural order.
                F[bitreverse(i)] = Fc[i];
            }

            return F;
        }

        /// <summary>
        /// Handles the block of 2^layer elements starting at start: sums go to the first half and
        /// twiddled differences to the second, then each half recurses. Shift binds looser than
        /// subtraction, so 1 &lt;&lt; layer − 1 is 2^(layer−1).
        /// </summary>
        protected Complex[] butterfly(Complex[] x, int start, int layer)
        {
            if (layer > 0)
            {
                int inst = 1 << layer - 1;  // half length
                int delta = 1 << lenlog - layer;    // 2^(N-(layer N))
                for (int i = start; i < start + inst; i++)
                {
                    Complex u = x[i];
                    Complex v = x[i + inst];
                    x[i] = u + v;
                    // Index delta·(i − start) makes the twiddle e^(−2πj·(i − start)/2^layer).
                    x[i + inst] = w[delta * (i - start)] * (u - v);   // butterfly
                }
                butterfly(x, start, layer - 1);
                butterfly(x, start + inst, layer - 1);
            }
            return x;
        }

        // reverse bit shift
        protected int bitreverse(int x)
        {
            // Mirrors the lowest lenlog bits; with lenlog 3, 1 (001) maps to 4 (100) and 3 (011)
            // maps to 6 (110).
            int retval = 0;
            for (int i = 0; i < lenlog; i++)
            {
                if (((x >> i) & 1) == 1)
                {
                    retval += 1 << lenlog - i - 1;
                }
            }
            return retval;
        }
    }
}
