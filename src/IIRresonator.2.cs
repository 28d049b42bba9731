/*
 * Implements the worksheet side of a two-pole resonator demo. The designed IIR filter in the field
 * iir ties the steps together. Designing reads the sampling frequency from C3 and the coefficients
 * from F8:F10. It builds the filter and writes the magnitude response for each frequency in column
 * G into H. Afterwards the filtered-playback and sine buttons use that same filter, and the sine
 * button measures each settled output amplitude into column L. Designing is what enables those two
 * buttons, and any edit to C3:C6 or F8:F10 disables them again. Initialization rewrites every
 * input, formula and frequency list.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System;
using System.Windows.Forms;

namespace ExcelDSP
{
    public partial class IIRresonator
    {
        // The sampling frequencies the sheet accepts; its default is 8000.
        private const int fs_min = 2000;
        private const int fs_max = 48000;
        // The frequency columns: fH (G) for the response, written into H; fg (K) for the sines, into L.
        private enum Col { fH = 7, fg = 11 }
        // The designed filter; null until buttonFilterDesign is clicked.
        private IIR iir;

        /// <summary>
        /// Hides the wait label each time the sheet becomes active.
        /// </summary>
        private void IIRresonator_ActivateEvent()
        {
            labelPleaseWait.Visible = false;
        }
        private void IIRresonator_Change(Microsoft.Office.Interop.Excel.Range Target)
        {
            // Edits to the input cells C3:C6 or the coefficients F8:F10 make the current filter
            // stale, so both buttons stay disabled until the filter is designed again.
            if ((Target.Column == 3 && (Target.Row >= 3 && Target.Row <= 6)) ||
                (Target.Column == 6 && (Target.Row >= 8 && Target.Row <= 10)))
            {
                buttonPlayFilt.Enabled = false;
                buttonAppliSin.Enabled = false;
            }

        }
        private void buttonPlaySrc_Click(object sender, EventArgs e)
        {
            // The 2 seconds shown here match the length sinwave produces.
            if (MessageBox.Show("元の音 (329.6 Hz, 784.0 Hz, 2093.6 Hz を周波数成分として持つ和音) を " + 2d + "秒再生します。",
                "元の音を聴いてみる", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.playaudio(false);
            }
        }
        private void buttonPlayFilt_Click(object sender, EventArgs e)
        {
            this.playaudio(true);
        }
        /// <summary>
        /// Reads the sampling frequency first and returns without sound if C3 is invalid. Any
        /// exception from synthesis or playback ends in the same message.
        /// </summary>
        private void playaudio(bool filtering)
        {
            int fs;
            double[] x;
            if (!this.readfs(out fs)) return;
            try
            {
                x = this.sinwave(new double[] { 329.6, 784.0, 2093.6 }, fs);
                // With no designed filter the chord plays unfiltered even when filtering is
                // requested.
                if (filtering && iir != null) x = iir.Apply(x);
                var wav = new RiffWav1ch_Double(x, fs);
                wav.Play();
            }
            catch
            {
                MessageBox.Show("オーディオ再生に失敗しました。");
            }

        }
        /// <summary>
        /// Returns false on any parse or range failure, so callers must ignore fs in that case.
        /// </summary>
        private bool readfs(out int fs)
        {
            fs = 0;
            try
            {
                // An empty cell makes Value2 null, and a value such as 8000.5 fails int.Parse.
                // Both land in the catch below.
                fs = int.Parse(this.Range["$C$3"].Value2.ToString());
                if (fs < fs_min || fs > fs_max) throw new Exception();
            }
            catch
            {
                MessageBox.Show("サンプリング周波数セルの読込に失敗しました。（サンプリング周波数は " +
                                fs_min.ToString() + " から " + fs_max.ToString() + " までの整数値としてください。）");
                return false;
            }
            return true;
        }
        private double[] sinwave(double[] f, int fs)
        {
            // Two seconds of samples: fs = 8000 gives 16000.
            double[] ret = new double[(int)(2d * fs)];
            for (int k = 0; k < ret.Length; k++)
            {
                // Sample k lies at time k/fs. The unit sines are summed, so the three-tone chord
                // can peak near 3.
                foreach (double f0 in f) ret[k] += System.Math.Sin(2 * System.Math.PI * f0 * k / fs);
            }
            return ret;
        }
        private void buttonFilterDesign_Click(object sender, EventArgs e)
        {
            int fs;
            double a1, a2, b0;
            if (!this.readfs(out fs)) return;
            try
            {
                // The coefficients are the values the sheet computes in F8:F10.
                a1 = double.Parse(this.Range["$F$8"].Value2.ToString());
                a2 = double.Parse(this.Range["$F$9"].Value2.ToString());
                b0 = double.Parse(this.Range["$F$10"].Value2.ToString());
            }
            catch
            {
                MessageBox.Show("フィルタ係数セル (F8:F10) の読込に失敗しました。（係数は実数としてください。）");
                return;
            }
            // Shown before the cell loop, which writes one cell per frequency.
            labelPleaseWait.Visible = true;
            // a[0] = -1 is IIR's own sign convention for the denominator.
            iir = new IIR(new double[] { -1, a1, a2 }, new double[] { b0 });
            try
            {
                // |H| at each frequency of column G, from row 8 down to the first empty cell.
                for (int r = 8; this.Cells[r, Col.fH].Value2 != null; r++)
                {
                    double f = double.Parse(this.Cells[r, Col.fH].Value2.ToString());
                    // Normalised angular frequency: f = 2000 Hz at fs = 8000 gives π/2, and f =
                    // -4000 gives -π. The magnitude goes into the column just right of G.
                    this.Cells[r, (int)Col.fH + 1].Value2 = iir.Characteristics(2 * Math.PI * f / fs).Magnitude;
                }
            }
            catch
            {
                MessageBox.Show("周波数特性のセル書き込みに失敗しました。（G 列の周波数は実数としてください。）");
            }
            labelPleaseWait.Visible = false;
            // Enabled even if the loop failed, since the filter was already built above.
            buttonPlayFilt.Enabled = true;
            buttonAppliSin.Enabled = true;
        }
        private void buttonAppliSin_Click(object sender, EventArgs e)
        {
            int fs;
            if (!this.readfs(out fs)) return;
            labelPleaseWait.Visible = true;
            try
            {
                // A unit sine of each frequency of column K through the filter. The amplitude it
                // settles to is sqrt(2 Var) of the second half of the output.
                for (int r = 8; this.Cells[r, Col.fg].Value2 != null; r++)
                {
                    double f = double.Parse(this.Cells[r, Col.fg].Value2.ToString());
                    double[] y = iir.Apply(this.sinwave(new double[] { f }, fs));
                    // With fs = 8000 the output has 16000 samples, and the last 8000 are kept. For
                    // an odd length such as 5, 2 samples are copied from index 3.
                    double[] settled = new double[y.Length / 2];
                    Array.Copy(y, y.Length - settled.Length, settled, 0, settled.Length);
                    // A sine of amplitude A has variance A²/2 over whole periods, so this returns
                    // A. For example, A = 0.5 gives Var = 0.125 and sqrt(0.25) = 0.5.
                    this.Cells[r, (int)Col.fg + 1].Value2 = Math.Sqrt(2 * ExcelDSP.Var(settled));
                }
            }
            catch
            {
                MessageBox.Show("正弦波のフィルタリング結果のセル書き込みに失敗しました。（K 列の周波数は実数としてください。）");
            }
            labelPleaseWait.Visible = false;
        }
        private void buttonInitialize_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("セル上の設定値を初期状態に戻しますか？（現在の設定値は破棄されます。）", "質問",
                                    MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            // The reset coefficients no longer match iir, which is left as it is, so both
            // dependent buttons are disabled.
            buttonPlayFilt.Enabled = false;
            buttonAppliSin.Enabled = false;
            labelPleaseWait.Visible = false;
            try
            {
                this.Range["$C$3"].Value2 = 8000;
                this.Range["$C$4"].Value2 = 1200;
                this.Range["$C$5"].Value2 = 50;
                this.Range["$C$6"].Value2 = 0;
                // C7 = 8000/(2·1200) ≈ 3.33, so COS(PI()/C7) in F8 equals cos(2π·1200/8000).
                this.Range["$C$7"].Formula = "=$C$3/(2*$C$4)";
                // Clears E8 through column L down to the sheet's last row, removing old
                // coefficients and results.
                this.Range["$E$" + 8.ToString() + ":$L$1048576"].ClearContents();
                this.Range["$E8"].Value2 = "a1";
                this.Range["$E9"].Value2 = "a2";
                this.Range["$E10"].Value2 = "b0";
                // a1 = 2r·cos θ with r = exp(-π·C5/C3), which is exp(-π·50/8000) for the defaults.
                // F9 gives a2 = -r².
                this.Range["$F$8"].Formula = "=2*EXP(-PI()*$C$5/$C$3)*COS(PI()/$C$7)";
                this.Range["$F$9"].Formula = "=-EXP(-2*PI()*$C$5/$C$3)";
                this.Range["$F$10"].Formula = "=$C6-$F$8-$F$9";
                this.Cells[8, Col.fH] = -4000;
                // G8 = -4000 and each of the next 80 rows adds 100, so G8:G88 spans -4000 to 4000
                // Hz in 81 points.
                for (int r = 1; r < 81; r++) this.Cells[8 + r, Col.fH].Formula = "=$G" + (8 + r - 1).ToString() + "+100";
                this.Cells[8, Col.fg] = 20;
                // K8 = 20 and 79 more rows add 20 each, so K8:K87 holds 80 frequencies from 20 to
                // 1600 Hz.
                for (int r = 1; r < 80; r++) this.Cells[8 + r, Col.fg].Formula = "=$K" + (8 + r - 1).ToString() + "+20";
            }
            catch
            {
                MessageBox.Show("シートの初期化に失敗しました。");
            }
        }
    }
}
