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
        private void IIRresonator_ActivateEvent()
        {
            labelPleaseWait.Visible = false;
        }
        private void IIRresonator_Change(Microsoft.Office.Interop.Excel.Range Target)
        {
            // Edits to the input cells C3:C6 or E8:E10 make the current filter stale, so both
            // buttons stay disabled until the filter is designed again.
            if ((Target.Column == 3 && (Target.Row >= 3 && Target.Row <= 6)) ||
                (Target.Column == 5 && (Target.Row >= 8 && Target.Row <= 10)))
            {
                buttonPlayFilt.Enabled = false;
                buttonAppliSin.Enabled = false;
            }

        }
        private void buttonPlaySrc_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("元の音 (239.6 Hz, 784.0 Hz, 2983.6 Hz を周波数成分として持つ和音) を " + 2d + "秒再生します。",
                "元の音を聴いてみる", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.playaudio(false);
            }
        }
        private void buttonPlayFilt_Click(object sender, EventArgs e)
        {
            this.playaudio(true);
        }
        private void playaudio(bool filtering)
        {
            int fs;
            double[] x;
            try
            {
                // An empty or non-integer cell makes the parse throw. The range check throws into
                // the same catch, so both cases show one message.
                fs = int.Parse(this.Range["$C$3"].Value2.ToString());
                if (fs < fs_min || fs > fs_max) throw new Exception();
            }
            catch
            {
                MessageBox.Show("サンプリング周波数セルの読込に失敗しました。（サンプリング周波数は " +
                                fs_min.ToString() + " から " + fs_max.ToString() + " までの整数値としてください。）");
                return;
            }
            try
            {
                x = this.sinwave(new double[] { 329.6, 784.0, 2093.6 }, fs);
                // When no filter has been designed yet, the tone plays unfiltered even if
                // filtering was asked for.
                if (filtering && iir != null) x = iir.Apply(x);
                var wav = new RiffWav1ch_Double(x, fs);
                wav.Play();
            }
            catch
            {
                MessageBox.Show("オーディオ再生に失敗しました。");
            }

        }
        private double[] sinwave(double[] f, int fs)
        {
            // The tone lasts two seconds, so at fs = 8000 there are 16000 samples.
            double[] ret = new double[(int)(2d * fs)];
            for (int k = 0; k < ret.Length; k++)
            {
                // Three unit sines are summed without scaling, so peaks can approach 3.
                foreach (double f0 in f) ret[k] += System.Math.Sin(2 * System.Math.PI * f0 * k / fs);
            }
            return ret;
        }
        private void buttonInitialize_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("セル上の設定値を初期状態に戻しますか？（現在の設定値は破棄されます。）", "質問",
                                    MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            buttonPlayFilt.Enabled = false;
            buttonAppliSin.Enabled = false;
            labelPleaseWait.Visible = false;
            try
            {
                this.Range["$C$3"].Value2 = 8000;
                this.Range["$C$4"].Value2 = 1200;
                this.Range["$C$5"].Value2 = 50;
                this.Range["$C$6"].Value2 = 0;
                // With fs = 8000 and 1200 in C4, C7 = 8000/2400 ≈ 3.33, so COS(PI()/C7) in F8
                // equals cos(2π·1200/8000).
                this.Range["$C$7"].Formula = "=$C$3/(2*$C$4)";
                // This clears columns E through L from row 8 to the last sheet row, so the labels
                // and formulas are rewritten afterwards.
                this.Range["$E$" + 8.ToString() + ":$L$1048576"].ClearContents();
                this.Range["$E8"].Value2 = "a1";
                this.Range["$E9"].Value2 = "a2";
                this.Range["$E10"].Value2 = "b0";
                this.Range["$F$8"].Formula = "=2*EXP(-PI()*$C$5/$C$3)*COS(PI()/$C$7)";
                this.Range["$F$9"].Formula = "=-EXP(-2*PI()*$C$5/$C$3)";
                this.Range["$F$10"].Formula = "=$C6-$F$8-$F$9";
                this.Cells[8, Col.fH] = -4000;
                // Each row adds 100 to the one above, giving 81 points from -4000 to 4000.
                for (int r = 1; r < 81; r++) this.Cells[8 + r, Col.fH].Formula = "=$G" + (8 + r - 1).ToString() + "+100";
                this.Cells[8, Col.fg] = 20;
                // Each row adds 20 to the one above, giving 80 points from 20 to 1600.
                for (int r = 1; r < 80; r++) this.Cells[8 + r, Col.fg].Formula = "=$K" + (8 + r - 1).ToString() + "+20";
            }
            catch
            {
                MessageBox.Show("シートの初期化に失敗しました。");
            }
        }
    }
}
