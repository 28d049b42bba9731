/*
 * Amplitude and frequency modulators share a base that stores the carrier frequency fc and the
 * sample rate fs. Each modulator's constructor calls init before Mod uses those values, and Demod
 * rectifies a modulated signal and smooths it with the Butterworth low-pass filter. The file also
 * holds a recursive filter with a two-pole resonator constructor. Vowel builds one resonator per
 * formant and passes a signal through them in turn.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Numerics;

// AM & FM

namespace ExcelDSP
{
    // base class of various modulators
    class Modulator : ExcelDSP
    {
        protected int fc;
        protected int fs;

        public virtual double[] Mod(double[] src)
        {
            // virtual function 
            return src;
        }

        protected void init(int fc, int fs)
        {
            this.fc = fc;
            this.fs = fs;
        }

        /// <summary>
        /// Adds carrier_gain times a cosine at fc and takes the absolute value, giving a full-wave
        /// rectified signal in a new array.
        /// </summary>
        public double[] Rectif(double[] mod, double carrier_gain = 0)
        {
            double[] s = new double[mod.Length];
            for (int i = 0; i < s.Length; i++)
            {
                s[i] = Math.Abs(mod[i] + carrier_gain * Math.Cos(2 * Math.PI * fc * i / fs));
            }
            return s;
        }

        public double[] Demod(double[] mod, double carrier_gain = 0)
        {
            // N = 100 means 50 cascaded sections, with a fixed 4000 Hz cutoff at the stored sample
            // rate.
            Butterworth_LPF lbf = new Butterworth_LPF(100, 4000, fs);
            double[] s = Rectif(mod, carrier_gain);
            // The first Detrend removes the rectified signal's mean before filtering, and the one
            // below removes what remains afterwards; both act in place on arrays created here.
            s = lbf.Apply(ExcelDSP.Detrend(s));
            s = ExcelDSP.Detrend(s);
            return s;
        }
    }

    // Amplitude Modulation
    // Double Side Band
    class AM_DSB : Modulator
    {
        public AM_DSB(int fc, int fs)
        {
            init(fc, fs);
        }

        public override double[] Mod(double[] src)
        {
            double[] s = new double[src.Length];
            for (int i = 0; i < src.Length; i++)
            {
                // The envelope 1 + src stays non-negative while src ≥ −1.
                s[i] = (1 + src[i]) * Math.Cos(2 * Math.PI * fc * i / fs);
            }
            return s;
        }
    }

    class AM_SSB : Modulator
    {
        private const int dim = 100;
        public AM_SSB(int fc, int fs)
        {
            init(fc, fs);
        }

        public override double[] Mod(double[] src)
        {
            // Hilbert transformer impulse response cut to offsets −100..100: 2/(πj) for odd j and
            // 0 for even j, so j = ±1 gives ±0.637.
            double[] hilb = new double[201];
            int j;
            for (int i = 0; i < 201; i++)
            {
                j = i - dim;
                hilb[i] = j == 0 ? 0 : 2.0 * (Math.Abs(j) % 2) / (Math.PI * j);
            }

            double[] s1 = new double[src.Length];
            // Samples within dim of either end stay 0, and an input of 200 samples or fewer leaves
            // s1 all zero.
            for (int i = dim; i < s1.Length - dim; i++)
            {
                for (int k = 0; k < 201; k++)
                {
                    j = k - dim;
                    s1[i] += hilb[k] * src[i - j];

                }
            }
            
            double[] retval = new double[src.Length];
            for (int i = 0; i < src.Length; i++)
            {
                double t = (double)i / fs;
                double cs = Math.Cos(2 * Math.PI * fc * t);
                double sn = Math.Sin(2 * Math.PI * fc * t);
                // x·cos + x̂·sin keeps one sideband: for x = cos(at) and x̂ = sin(at) the result
                // is cos((2πfc − a)t), the lower sideband.
                retval[i] = src[i] * cs + s1[i] * sn;
            }
            return retval;
        }
    }

    // frequency modulation
    class FM : Modulator
    {
        public double level = 0.5;

        public FM( int fc, int fs)
        {
            init(fc, fs);
        }

        public override double[] Mod(double[] src)
        {
            // Detrend changes the caller's array in place.
            src = ExcelDSP.Detrend(src);
            double[] retval = new double[src.Length];
            double I = 0;
            for (int i = 0; i < src.Length; i++)
            {
                // Running rectangle-rule integral of the detrended signal.
                I += src[i] / fs;
                double t = (double)i / fs;
                // The phase derivative is 2πfc(1 + level·src), so the instantaneous frequency is
                // fc(1 + level·src); with level 0.5, src = 1 gives 1.5·fc.
                retval[i] = Math.Sin(2 * Math.PI * fc * (t + level * I));
            }
            return retval;
        }
    }

    // Simple IIR filter
    class IIR : ExcelDSP
    {
        /// <summary>
        /// Apply uses a[1..] as feedback on past outputs; the resonator sets a[0] = −1, which turns
        /// the denominator in Characteristics into 1 − Σ a[k]e^(−jkf).
        /// </summary>
        public double[] a;
        public double[] b;

        public IIR( double[] a = null, double[] b = null)
        {
            this.a = a;
            this.b = b;
        }

        /// <summary>
        /// Poles sit at radius r = e^(−π·d/fs) and angle 2π·f0/fs, so a[1] = 2r·cos(2π·f0/fs) and
        /// a[2] = −r². With b[0] = K(1 − a[1] − a[2]), a constant input x settles to an output of
        /// K·x.
        /// </summary>
        public IIR(int f0, int d, int K, int fs)
        {
            a = new double[3];
            a[0] = -1;
            a[1] = 2 * Math.Exp(-Math.PI * d / fs) * Math.Cos(2 * Math.PI * f0 / fs);
            a[2] = -Math.Exp(-2 * Math.PI * d / fs);
            b = new double[1];
            b[0] = K * (1 - a[1] - a[2]);
        }

        public double[] Apply(double[] x)
        {
            double[] y = new double[x.Length];
            // Outputs before index a.Length stay 0; reading x[i−k] in range needs b.Length ≤
            // a.Length + 1.
            for (int i = a.Length; i < x.Length; i++)
            {
                y[i] = 0;
                for (int k = 1; k < a.Length; k++)
                {
                    y[i] += a[k] * y[i - k];
                }
                for (int k = 0; k < b.Length; k++)
                {
                    y[i] += b[k] * x[i - k];
                }
            }
            return y;
        }

        public Complex Characteristics(double f)
        {
            Complex f1 = Complex.Zero;
            int i;
            for (i = 0; i < b.Length; i++)
            {
                f1 += (double)b[i] * Complex.Exp(-(double)i * Complex.ImaginaryOne * (double)f);
            }
            Complex f2 = Complex.Zero;
            for (i = 0; i < a.Length; i++)
            {
                // Subtracting the a terms gives the denominator that matches Apply's recursion,
                // provided a[0] is −1.
                f2 -= (double)a[i] * Complex.Exp(-(double)i * Complex.ImaginaryOne * (double)f);
            }
            return f1 / f2;
        }
    }

    // details
    struct Formant
    {
        /// <summary>
        /// Vowel passes freq and bw in Hz to the resonator as f0 and d.
        /// </summary>
        public int freq;    // formant frequency
        public int bw;  // bandwidth
    };  

    // formant architecture
    class Vowel
    {
        private IIR[] iir;

        /// <summary>
        /// One resonator with gain 1 per formant, applied in array order.
        /// </summary>
        public Vowel(Formant[] f, int fs)
        {
            iir = new IIR[f.Length];
            for (int i = 0; i < f.Length; i++)
            {
                iir[i] = new IIR(f[i].freq, f[i].bw, 1, fs);
            }
        }

        /// <summary>
        /// Each Apply returns a new array, so the caller's x is left unchanged; an empty formant
        /// list returns x as given.
        /// </summary>
        public double[] Modulate(double[] x)
        {
            for (int i = 0; i < iir.Length; i++)
            {
                x = iir[i].Apply(x);
            }
            return x;
        }
    }
}
