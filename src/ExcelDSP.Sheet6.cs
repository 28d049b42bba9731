/*
 * Drives an Excel worksheet that builds a source signal, either as a two-second cosine or from a
 * wav file, then amplitude-modulates it with AM_DSB and AM_SSB, shows spectra through FFT,
 * demodulates it, and plays any stage as sound. Inputs come from column C (tone frequency C3,
 * window start time C4, window exponent C5, carrier C8, sample rate C9). Results go to columns E
 * to N from row 10, but only for the 2^lenlog samples starting at startindex, while each step
 * processes the whole signal. The handlers share their state in fields: the source step sets src,
 * fs, lenlog, fft and startindex, modulation sets mod_*, and demodulation sets dem_*. Buttons are
 * enabled step by step, so modulation needs a source, analysis and demodulation need the matching
 * modulation, and playback of a demodulated signal needs a demodulation; editing an input cell
 * disables them all again.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System.Windows.Forms;
using System.Drawing;
using System.Media;

namespace ExcelDSP
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(2)]
    [global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class AM : Microsoft.Office.Tools.Excel.WorksheetBase
    {
        // Data rows start at begrow; it is also the default exponent written into C5.
        private readonly int begrow = 10;
        // Demod's low-pass has a fixed 4000 Hz cutoff, so fs must stay above 8000.
        private const int fs_min = 11025;
        /// <summary>
        /// Upper bound for C9, checked only when generating a tone; LoadSource takes the rate from
        /// the file as it is.
        /// </summary>
        private const int fs_max = 192000;
        // begrow + 2^lenlog - 1 must stay within the sheet's last row, 1048576.
        private const int lenlog_max = 19;
        // Past this exponent the cell writes are slow, so the user is asked first.
        private const int lenlog_warn = 13;
        // Columns E..N of the data rows.
        private enum col { time = 5, source, dsb_env, dsb_mod, dsb_dem, ssb_mod, ssb_dem, freq, dsb_spec, ssb_spec }

        /// <summary>
        /// Sample rate in Hz of src, shared by every later step: the modulators are built with it,
        /// the time and frequency columns are scaled by it, and playback uses it.
        /// </summary>
        private int fs;
        /// <summary>
        /// Exponent of the display and analysis window, read from C5 and accepted from 1 to 19;
        /// length is derived from it, and fft is rebuilt whenever it is read.
        /// </summary>
        private int lenlog;
        /// <summary>
        /// First sample of src that is shown and analysed; the window covers src[startindex] to
        /// src[startindex + length - 1], and row begrow + i shows sample startindex + i.
        /// </summary>
        private int startindex;
        /// <summary>
        /// The whole source signal; each later step processes all of it, and only the window goes
        /// to cells.
        /// </summary>
        private double[] src;
        /// <summary>
        /// Built from lenlog in the same step that sets it, so its size matches the length-sample
        /// blocks the analysis handlers pass in.
        /// </summary>
        private FFT fft;
        /// <summary>
        /// Created by the DSB modulate handler with the carrier and fs of that click, then reused
        /// by demDSB, so demodulation runs on the same instance that modulated.
        /// </summary>
        private AM_DSB dsb;
        private AM_SSB ssb;
        /// <summary>
        /// Modulated forms of src, set by the modulate handlers and read by analysis and
        /// demodulation with the same indexing as src.
        /// </summary>
        private double[] mod_dsb;
        private double[] mod_ssb;
        /// <summary>
        /// Demodulated signals, played by the play buttons; playback rescales them in place.
        /// </summary>
        private double[] dem_dsb;
        private double[] dem_ssb;

        /// <summary>
        /// Window size in samples: lenlog 10 gives 1 &lt;&lt; 10 = 1024, and the largest accepted
        /// exponent, 19, gives 524288.
        /// </summary>
        private int length { get { return 1 << lenlog; } }
        /// <summary>
        /// Hides the wait label whenever this handler runs, so a label left showing by a handler
        /// that did not reach its hide step goes away.
        /// </summary>
        private void AM_ActivateEvent()
        {
            this.labelPleaseWait.Visible = false;
        }
        /// <summary>
        /// Reacts only to edits in column C, rows 3 to 7 and row 9, by disabling every button after
        /// the source step, which forces the user back through a source button that rereads the
        /// cells. Target.Row and Target.Column are those of the range's top-left cell, so a
        /// multi-cell paste is judged by that cell alone. C8 is not among the rows, so a new
        /// carrier keeps the buttons as they are, and the next modulate click reads C8 again.
        /// </summary>
        private void Sheet_AM_Change(Excel.Range Target)
        {
            // 乗数か周波数か開始時刻を変更したら，グラフや復調のボタンをクリアする。
            if (Target.Column == 3 && Target.Row >= 3)
            {
                // && binds tighter than ||, so this reads as (rows 3 to 7) or row 9.
                if (3 <= Target.Row && Target.Row <= 7 || Target.Row == 9)
                {
                    this.buttonPlaySrc.Enabled = false;
                    this.buttonModDSB.Enabled = false;
                    this.buttonModSSB.Enabled = false;
                    this.buttonAnalDSB.Enabled = false;
                    this.buttonAnalSSB.Enabled = false;
                    this.buttonDemDSB.Enabled = false;
                    this.buttonDemDSB2.Enabled = false;
                    this.buttonDemSSB.Enabled = false;
                    this.buttonDemSSB2.Enabled = false;
                    this.buttonPlayDemDSB.Enabled = false;
                    this.buttonPlayDemSSB.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Builds a cosine of the frequency in C3 that lasts 2 seconds at fs samples per second and
        /// writes its first length samples to the cells. Cells are read in the order C9, C5, C3
        /// because the limit on C3 depends on fs; each failed or out-of-range read shows a message
        /// and returns.
        /// </summary>
        private void buttonGenSrc_Click(object sender, EventArgs e)
        {
            // Everything downstream is disabled first, so an early return below leaves no button
            // that could act on a mix of new settings and the old src.
            this.buttonPlaySrc.Enabled = false;
            this.buttonModDSB.Enabled = false;
            this.buttonModSSB.Enabled = false;
            this.buttonAnalDSB.Enabled = false;
            this.buttonAnalSSB.Enabled = false;
            this.buttonDemDSB.Enabled = false;
            this.buttonDemDSB2.Enabled = false;
            this.buttonDemSSB.Enabled = false;
            this.buttonDemSSB2.Enabled = false;
            this.buttonPlayDemDSB.Enabled = false;
            this.buttonPlayDemSSB.Enabled = false;
            // サンプリング周波数の読込
            try
            {
                // Value2 of an empty cell is null, so ToString throws and lands in the catch like
                // a non-integer; a cell holding the number 44100 gives "44100" and parses, while
                // 44100.5 does not.
                this.fs = Int32.Parse(((Excel.Range)this.Range["$C$9", Type.Missing]).Value2.ToString());
                if(this.fs<fs_min || fs_max<this.fs)
                {
                    // The bare exception only routes an out-of-range value to the same message as
                    // a parse failure.
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show("サンプリング周波数セルの読込に失敗しました。（サンプリング周波数は "+fs_min+" から "+fs_max+" までの整数値としてください。）");
                return;
            }
            // デフォルトの解析区間長にあたる 2^lenlog の読込
            try
            {
                this.lenlog = Int32.Parse(((Excel.Range)this.Range["$C$5", Type.Missing]).Value2.ToString());
                // Zero is rejected as well as anything above lenlog_max, so length ranges from 2
                // to 524288.
                if(this.lenlog<=0 || lenlog_max<this.lenlog)
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show("解析区間長の乗数セルの読込に失敗しました。（解析区間長（＝Cos波の生成長）の乗数は "+lenlog_max+" 以下の自然数としてください。）");
                return;
            }
            // Asks only when the exponent exceeds 13, that is for windows of 16384 samples or
            // more; Cancel abandons generation with the buttons still disabled.
            if(lenlog_warn<this.lenlog && MessageBox.Show("解析区間長の乗数に大きな値を設定すると、データの読み込み・表示などの処理に時間を要し、その間、操作を受け付けないことがあります。続けますか？", "確認", MessageBoxButtons.OKCancel)==DialogResult.Cancel)
            {
                return;
            }
            // fft is rebuilt for the new lenlog here, before the tone frequency is checked.
            this.fft = new FFT(this.lenlog);
            // The generated tone is shown, modulated and analysed from its start.
            this.startindex = 0;
            // 周波数の読込
            int a=0;
            try
            {
                // The frequency must lie strictly between 0 and fs/2, which is integer division:
                // for fs = 11025 the bound is 5512, so 5511 Hz is the highest accepted tone.
                a = Int32.Parse(((Excel.Range)this.Range["$C$3", Type.Missing]).Value2.ToString());
                if(a <= 0 || a >= fs/2)
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show("Cos原波形の周波数セルの読込に失敗しました。（Cos原波形の周波数は、ナイキスト周波数（サンプリング周波数の半値＝"+(fs/2)+"未満の正の整数としてください。）");
                return;
            }

            // The wait label is moved to fixed coordinates before being shown; each handler uses
            // its own pair.
            this.labelPleaseWait.Left = 412;
            this.labelPleaseWait.Top = 34;
            this.labelPleaseWait.Visible = true;
            try
            {
                ((Excel.Range)this.Range["$E$10:$L$1048576",Type.Missing]).ClearContents();
            }
            catch
            {
                // A failed clear only warns and goes on, since the tone is still generated and
                // playable.
                MessageBox.Show("表示用セルの初期化に失敗しました。波形表示がおかしくなるかもしれません。（音を聴いてみる機能には影響しません。）");
            }

            // 合い言葉長2秒のCos波を，やっと生成する。
            this.src = new double[(int)(2*fs)];
            // The tone has 2 * fs samples, for example 88200 at 44100 Hz; cells are written only
            // for the first length of them, and only while write stays true.
            var write = true;
            for (int i = 0; i < src.Length; i++ )
            {
                // Time in seconds of sample i: sample 44100 at fs 44100 lies at 1.0 s, and the
                // cosine starts at its peak, cos 0 = 1.
                var time = (double)i / fs;
                var value = Math.Cos(2 * Math.PI * a * time);
                src[i] = value;
                // Since startindex is 0 here, row begrow + i gets sample i; columns E, F and G
                // receive time, value and value + 1.
                if (write && i < this.length)
                {
                    // 表示用セルへの書込も同時にしておく。
                    try
                    {
                        this.Cells[this.begrow+i,(int)col.time].Value2=time;
                        this.Cells[this.begrow+i, (int)col.source].Value2 = value;
                        // Adding 1 shifts a tone in [-1, 1] into [0, 2], the non-negative curve in
                        // column G.
                        this.Cells[this.begrow+i, (int)col.dsb_env].Value2 = value + 1;
                    }
                    catch
                    {
                        MessageBox.Show("データのセル書き込みに失敗しました。波形表示は機能しませんが、音として聴いてみることは可能です。");
                        // After the first cell failure only the cell writes stop; the rest of
                        // the tone is still generated, so it plays in full.
                        write = false;
                    }
                }
            }
            // The label is hidden and the next stage unlocked only after the whole tone exists.
            this.labelPleaseWait.Visible = false;

            // Playback and both modulations open; analysis and demodulation wait for a modulation.
            this.buttonPlaySrc.Enabled = true;
            this.buttonModDSB.Enabled = true;
            this.buttonModSSB.Enabled = true;
        }
        /// <summary>
        /// Passes a fixed name, so LoadSource reads through ReadResource instead of ReadFile.
        /// </summary>
        private void buttonLoadDefaultSrc_Click(object sender, EventArgs e)
        {
            LoadSource(filename: "Signal1a_piano.wav");
        }
        /// <summary>
        /// An empty filename sends LoadSource down the ReadFile path.
        /// </summary>
        private void buttonLoadFileSrc_Click(object sender, EventArgs e)
        {
            LoadSource();
        }
        /// <summary>
        /// Reads a wav into root, rescales it into src, takes fs from the file, places the window
        /// from C4 and C5, and writes that window to the cells. root.Ready decides whether anything
        /// changes: if reading did not succeed, the method returns before touching buttons or
        /// fields, so the previous source stays usable.
        /// </summary>
        private void LoadSource(string filename="")
        {
            // fs is later taken from root.rate, not from this constructor argument.
            var root = new RiffWav1ch_Double(null, 44100);
            if (filename != "")
            {
                root.ReadResource(filename);
            }
            else
            {
                root.ReadFile("音源 (wav)");
            }
            if (!root.Ready)
            {
                return;
            }

            // Buttons are disabled only after a successful read; from here on an early return
            // leaves them all off until a source step completes.
            this.buttonPlaySrc.Enabled = false;
            this.buttonModDSB.Enabled = false;
            this.buttonModSSB.Enabled = false;
            this.buttonAnalDSB.Enabled = false;
            this.buttonAnalSSB.Enabled = false;
            this.buttonDemDSB.Enabled = false;
            this.buttonDemDSB2.Enabled = false;
            this.buttonDemSSB.Enabled = false;
            this.buttonDemSSB2.Enabled = false;
            this.buttonPlayDemDSB.Enabled = false;
            this.buttonPlayDemSSB.Enabled = false;

            // 解析区間長（2^lenlog）に基づいてFFTライブラリを切り替える。
            try
            {
                // C5 is read anew on every load, so a changed exponent takes effect with the next
                // load.
                this.lenlog = Int32.Parse(((Excel.Range)this.Range["$C$5", Type.Missing]).Value2.ToString());
                if (this.lenlog <= 0 || lenlog_max < this.lenlog)
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show("解析区間長（＝Cos波の生成長）セルの読込に失敗しました。解析区間長の乗数は " + lenlog_max + " 以下の自然数としてください。");
                return;
            }
            this.fft = new FFT(this.lenlog);

            // 搬送周波数の代わりに，サンプリング周波数を読み込んでおく。
            this.fs = root.rate;
            ((Excel.Range)this.Range["$C$9", Type.Missing]).Value2 = this.fs;

            // 直流分の除去，規格化など
            // A sound shorter than the window is padded with zeros to the window's length, so the
            // display and the FFT window always lie within src. A silent sound is kept as it is.
            var a = root.dat.Detrend();
            // The detrended samples are divided by the value NormInf returns; with a result of
            // 0.5, every sample is doubled.
            var size = a.NormInf();
            if (size == 0) size = 1;
            // Math.Max keeps the longer of the file and the window: a 300-sample file with length
            // 1024 gives 1024 entries, and entries 300 to 1023 keep the 0 they were allocated
            // with.
            this.src = new double[Math.Max(a.Length, this.length)];
            for (int i = 0; i < a.Length; i++)
            {
                this.src[i] = a[i] / size;
            }

            // 解析区間の読込
            var b = 0.0;
            try
            {
                // Any non-negative real is accepted as the start time in seconds; it is checked
                // against the signal length below.
                b = Double.Parse(((Excel.Range)this.Range["$C$4", Type.Missing]).Value2.ToString());
                if (b < 0)
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show("解析区間の開始時刻セルの読込に失敗しました。（解析区間の開始時刻は非負の実数としてください。）");
                return;
            }
            // The cast truncates toward zero: 0.5 s at 44100 Hz gives sample 22050, and 0.00001 s
            // gives sample 0.
            this.startindex = (int)((double)b * fs);

            // The window must end inside src. With 100000 samples, length 1024 and a start of
            // 99500, the sum 100524 runs past the end, so the start moves to 100000 - 1024 =
            // 98976, and C4 is rewritten as 98976 / 44100, about 2.2444 s.
            if (this.length <= this.src.Length && this.startindex + this.length >= this.src.Length)
            {
                MessageBox.Show("解析区間が全体のデータの範囲からはみ出しているため、開始時刻セルの値を自動調整します。");
                this.startindex = this.src.Length - this.length;
                // src is never shorter than the window, so the subtraction above cannot go
                // negative; the clamp only matters if that changes.
                if (this.startindex < 0)
                {
                    this.startindex = 0;
                }
                // C4 is rewritten so the cell matches the window actually shown; a failure here
                // only warns.
                try
                {
                    ((Excel.Range)this.Range["$C$4", Type.Missing]).Value2 = (double)this.startindex / fs;
                }
                catch
                {
                    MessageBox.Show("解析区間の開始時刻セルの書換に失敗しました。信号処理そのものに影響は無いので、このまま進めることもできます。");
                }
            }

            // The label is placed at the same coordinates as in tone generation.
            this.labelPleaseWait.Left = 412;
            this.labelPleaseWait.Top = 34;
            this.labelPleaseWait.Visible = true;

            // Unlike tone generation, all writes share one try, so the first failed cell ends the
            // display loop while src stays complete.
            try
            {
                ((Excel.Range)this.Range["$E$10:$L$1048576", Type.Missing]).ClearContents();
                for (int i = 0; i < this.length; i++)
                {
                    var j = i + this.startindex;
                    var time = (double)j / fs;
                    var value = src[j];
                    // Rows show absolute time j / fs, so the time column starts at the window's
                    // start time rather than at 0.
                    this.Cells[this.begrow + i, (int)col.time].Value2 = (double)j / fs;
                    this.Cells[this.begrow + i, (int)col.source].Value2 = src[j];
                    this.Cells[this.begrow + i, (int)col.dsb_env].Value2 = src[j]+1;
                }
            }
            catch
            {
                MessageBox.Show("データのセル書き込みに失敗しました。波形表示は機能しませんが、音として聴いてみることは可能です。");
            }
            this.labelPleaseWait.Visible = false;

            // Only the source-level buttons reopen; analysis and demodulation wait for a new
            // modulation.
            this.buttonModDSB.Enabled = true;
            this.buttonModSSB.Enabled = true;
            this.buttonPlaySrc.Enabled = true;
        }
        /// <summary>
        /// Plays the whole source; play_wavform divides the array it is given in place, so src
        /// itself is what gets rescaled.
        /// </summary>
        private void buttonPlaySrc_Click(object sender, EventArgs e)
        {
            this.play_wavform(src);
        }
        /// <summary>
        /// Modulates the whole src with the carrier from C8 and shows the window of the result in
        /// column H. C8 must parse as an integer, and no range is applied to it here; fs is the
        /// value set by the last source step.
        /// </summary>
        private void buttonModDSB_Click(object sender, EventArgs e)
        {
            // Earlier DSB results are locked out first, so a failed read leaves analysis,
            // demodulation and playback off until a modulation succeeds.
            this.buttonAnalDSB.Enabled = false;
            this.buttonDemDSB.Enabled = false;
            this.buttonDemDSB2.Enabled = false;
            this.buttonPlayDemDSB.Enabled = false;

            var center = 0;
            try
            {
                center = Int32.Parse(((Excel.Range)this.Range["$C$8", Type.Missing]).Value2.ToString());
            }
            catch
            {
                MessageBox.Show("搬送波周波数セルの読込に失敗しました。");
                return;
            }
            this.labelPleaseWait.Left = 36;
            this.labelPleaseWait.Top = 226;
            this.labelPleaseWait.Visible = true;

            // A new AM_DSB replaces the previous one, and demDSB later uses this instance, so
            // demodulation follows the carrier of the latest modulation.
            this.dsb = new AM_DSB(center, fs);
            this.mod_dsb = dsb.Mod(src);
            try
            {
                for (int i = 0; i < this.length; i++)
                {
                    // The modulated array is indexed like src, so row begrow + i shows sample
                    // startindex + i, in line with the time column.
                    this.Cells[this.begrow + i, (int)col.dsb_mod].Value2 = mod_dsb[i+this.startindex];
                }
            }
            catch
            {
                MessageBox.Show("データのセル書き込みに失敗しました。波形表示は機能しませんが、音として聴いてみることは可能です。");
            }
            this.labelPleaseWait.Visible = false;

            // PlayDemDSB stays off; it opens only after a demodulation.
            this.buttonAnalDSB.Enabled = true;
            this.buttonDemDSB.Enabled = true;
            this.buttonDemDSB2.Enabled = true;
        }
        /// <summary>
        /// Follows the same sequence as the DSB handler, with AM_SSB and column J; both paths share
        /// src, fs and startindex but keep their own modulators and results.
        /// </summary>
        private void buttonModSSB_Click(object sender, EventArgs e)
        {

            this.buttonAnalSSB.Enabled = false;
            this.buttonDemSSB.Enabled = false;
            this.buttonDemSSB2.Enabled = false;
            this.buttonPlayDemSSB.Enabled = false;

            var center = 0;
            try
            {
                center = Int32.Parse(((Excel.Range)this.Range["$C$8", Type.Missing]).Value2.ToString());
            }
            catch
            {
                MessageBox.Show("搬送周波数セルの読込に失敗しました。");
                return;
            }
            this.labelPleaseWait.Left = 400;
            this.labelPleaseWait.Top = 226;
            this.labelPleaseWait.Visible = true;

            // This instance is kept in ssb for demSSB, in the same way as dsb.
            this.ssb = new AM_SSB(center, fs);
            this.mod_ssb = ssb.Mod(src);
            try
            {
                for (int i = 0; i < this.length; i++)
                {
                    this.Cells[this.begrow + i, (int)col.ssb_mod].Value2 = mod_ssb[i + this.startindex];
                }
            }
            catch
            {
                MessageBox.Show("データのセル書き込みに失敗しました。波形表示は機能しませんが、音として聴いてみることは可能です。");
            }
            this.labelPleaseWait.Visible = false;

            this.buttonAnalSSB.Enabled = true;
            this.buttonDemSSB.Enabled = true;
            this.buttonDemSSB2.Enabled = true;
        }
        /// <summary>
        /// Copies the length-sample window of mod_dsb that starts at startindex, applies Hamming,
        /// and writes RunAbs's output one value per row. Row begrow + i is labelled i * fs / length
        /// Hz: at fs 44100 and length 1024, row 1 reads 43.07 Hz and row 512 reads 22050 Hz.
        /// </summary>
        private void buttonAnalDSB_Click(object sender, EventArgs e)
        {
            this.labelPleaseWait.Left = 36;
            this.labelPleaseWait.Top = 530;
            this.labelPleaseWait.Visible = true;
            // src2 has exactly length entries, the size fft was built for from the same lenlog.
            var src2 = new double[this.length];
            Array.Copy(this.mod_dsb, this.startindex, src2, 0, this.length);
            // Because of the copy, whatever Hamming and RunAbs do to their input, mod_dsb stays as
            // it was for demodulation and playback.
            var dst = this.fft.RunAbs(src2.Hamming());
            try
            {
                for (int i = 0; i < dst.Length; i++)
                {
                    // Column L is shared with the SSB analysis; for the same fs and length both
                    // write the same labels.
                    this.Cells[this.begrow + i, (int)col.freq].Value2 = (double)i*fs/(double)this.length;
                    this.Cells[this.begrow + i, (int)col.dsb_spec].Value2 = dst[i];
                }
            }
            catch
            {
                MessageBox.Show("周波数解析結果のセル書き込みに失敗しました。");
            }
            this.labelPleaseWait.Visible = false;
        }
        /// <summary>
        /// Same steps as the DSB analysis on mod_ssb, writing the magnitudes to column N.
        /// </summary>
        private void buttonAnalSSB_Click(object sender, EventArgs e)
        {
            this.labelPleaseWait.Left = 400;
            this.labelPleaseWait.Top = 530;
            this.labelPleaseWait.Visible = true;
            var src2 = new double[this.length];
            System.Array.Copy(this.mod_ssb, this.startindex, src2, 0, this.length);
            var dst = this.fft.RunAbs(src2.Hamming());
            try
            {
                for (int i = 0; i < dst.Length; i++)
                {
                    this.Cells[this.begrow + i, (int)col.freq].Value2 = (double)i*fs/(double)this.length;
                    this.Cells[this.begrow + i, (int)col.ssb_spec].Value2 = dst[i];
                }
            }
            catch
            {
                MessageBox.Show("周波数解析結果のセル書き込みに失敗しました。");
            }
            this.labelPleaseWait.Visible = false;

        }
        /// <summary>
        /// The button labelled as rectification only passes false, which selects Rectif.
        /// </summary>
        private void buttonDemDSB_Click(object sender, EventArgs e)
        {
            demDSB(false);
        }
        /// <summary>
        /// The rectify-plus-LPF button passes true, which selects Demod.
        /// </summary>
        private void buttonDemDSB2_Click(object sender, EventArgs e)
        {
            demDSB(true);
        }
        /// <summary>
        /// Demodulates all of mod_dsb with the dsb instance from the latest modulation, shows the
        /// window in column I, and unlocks playback. lpf selects Demod when true and Rectif when
        /// false; both receive 0 as their second argument, where the SSB path passes 1.0.
        /// </summary>
        private void demDSB(bool lpf = true)
        {
            // Playback is off while dem_dsb is being replaced and comes back on at the end.
            this.buttonPlayDemDSB.Enabled = false;

            this.labelPleaseWait.Left = 36;
            this.labelPleaseWait.Top = 824;
            this.labelPleaseWait.Visible = true;

            if (lpf)
            {
                this.dem_dsb = this.dsb.Demod(this.mod_dsb, 0);
            }
            else
            {
                this.dem_dsb = this.dsb.Rectif(this.mod_dsb, 0);
            }
            try
            {
                for (int i = 0; i < this.length; i++)
                {
                    // Rows line up with the source window, as in the modulation display.
                    this.Cells[this.begrow + i, (int)col.dsb_dem].Value2 = dem_dsb[i+this.startindex];
                }
            }
            catch
            {
                MessageBox.Show("データのセル書き込みに失敗しました。波形表示は機能しませんが、音として聴いてみることは可能です。");
            }
            this.labelPleaseWait.Visible = false;

            this.buttonPlayDemDSB.Enabled = true;
        }
        private void buttonDemSSB_Click(object sender, EventArgs e)
        {
            demSSB(false);
        }
        private void buttonDemSSB2_Click(object sender, EventArgs e)
        {
            demSSB(true);
        }
        /// <summary>
        /// Mirrors demDSB for the SSB path, writing column K and passing 1.0 instead of 0.
        /// </summary>
        private void demSSB(bool lpf = true)
        {
            this.buttonPlayDemSSB.Enabled = false;

            this.labelPleaseWait.Left = 400;
            this.labelPleaseWait.Top = 824;
            this.labelPleaseWait.Visible = true;

            if (lpf)
            {
                this.dem_ssb = this.ssb.Demod(this.mod_ssb, 1.0);
            }
            else
            {
                this.dem_ssb = this.ssb.Rectif(this.mod_ssb, 1.0);
            }
            try
            {
                for (int i = 0; i < this.length; i++)
                {
                    this.Cells[this.begrow + i, (int)col.ssb_dem].Value2 = dem_ssb[i+this.startindex];
                }
            }
            catch
            {
                MessageBox.Show("データのセル書き込みに失敗しました。波形表示は機能しませんが、音として聴いてみることは可能です。");
            }

            this.labelPleaseWait.Visible = false;

            this.buttonPlayDemSSB.Enabled = true;

        }
        /// <summary>
        /// Plays the latest DSB demodulation; play_wavform rescales dem_dsb in place first.
        /// </summary>
        private void buttonPlayDemDSB_Click(object sender, EventArgs e)
        {
            this.play_wavform(this.dem_dsb);
        }
        private void buttonPlayDemSSB_Click(object sender, EventArgs e)
        {
            this.play_wavform(this.dem_ssb);
        }
        /// <summary>
        /// Divides the array by its NormInf result and plays it at the current fs through
        /// RiffWav1ch_Double. A null array, as before any source exists, returns without sound.
        /// </summary>
        private void play_wavform(double[] src)
        {
            if (src == null)
            {
                return;
            }
            // A silent array has a peak of 0; it is played as it is, since dividing by 0 would
            // fill it with NaN.
            var size = src.NormInf();
            if (size == 0) size = 1;
            // The division works on the caller's array, so the field passed in holds the rescaled
            // values afterwards.
            var length = src.Length;
            for (int i = 0; i < length; i++)
            {
                src[i] /= size;
            }

            // The shared fs sets the playback rate: a source read at 22050 Hz plays, and so do its
            // modulated and demodulated forms, at 22050 Hz.
            var wav = new RiffWav1ch_Double(src, this.fs);
            wav.Play();
        }
        /// <summary>
        /// After confirmation, restores the default inputs: tone 440 Hz, start 0 s, exponent begrow
        /// = 10 (a 1024-sample window), C6 as the formula 2^C5, carrier 10000 Hz and rate 44100 Hz,
        /// then clears E10:N. Only cells change; src, fs and the other fields keep their values,
        /// and the disabled buttons make the user build a new source.
        /// </summary>
        private void buttonInitialize_Click(object sender, EventArgs e)
        {
            // Any result other than OK, including closing the box, cancels.
            if (MessageBox.Show("セル上の設定値を初期状態に戻しますか？（現在の設定値は破棄されます。）", "質問", MessageBoxButtons.OKCancel)!=DialogResult.OK)
            {
                return;
            }
            this.buttonPlaySrc.Enabled = false;
            this.buttonModDSB.Enabled = false;
            this.buttonModSSB.Enabled = false;
            this.buttonAnalDSB.Enabled = false;
            this.buttonAnalSSB.Enabled = false;
            this.buttonDemDSB.Enabled = false;
            this.buttonDemDSB2.Enabled = false;
            this.buttonDemSSB.Enabled = false;
            this.buttonDemSSB2.Enabled = false;
            this.buttonPlayDemDSB.Enabled = false;
            this.buttonPlayDemSSB.Enabled = false;

            // The label is hidden here as well, in case one was left showing.
            this.labelPleaseWait.Visible = false;

            try
            {
                ((Excel.Range)this.Range["$C$3", Type.Missing]).Value2 = 440;
                ((Excel.Range)this.Range["$C$4", Type.Missing]).Value2 = 0.0;
                ((Excel.Range)this.Range["$C$5", Type.Missing]).Value2 = begrow;
                ((Excel.Range)this.Range["$C$6", Type.Missing]).Formula = "=2^$C$5";
                ((Excel.Range)this.Range["$C$8", Type.Missing]).Value2 = 10000;
                ((Excel.Range)this.Range["$C$9", Type.Missing]).Value2 = 44100;
                ((Excel.Range)this.Range["$E$10:$N$1048576", Type.Missing]).ClearContents();
            }
            catch
            {
                MessageBox.Show("シートの初期化に失敗しました。");
            }
        }
        #region VSTO で生成されたコード

        /// <summary>
        /// デザイナーのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            // Startup sequence for this sheet: it registers the instance as Globals.AM, restores
            // cached data, creates the host controls, applies their settings, and runs the empty
            // data step, in that order so controls exist before their properties are set.
            base.Initialize();
            Globals.AM = this;
            global::System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }
        
        /// <summary>
        /// Startup および DataInitialize イベントの後に必要な初期化を行う
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            // InternalStartup runs first, then OnStartup.
            this.InternalStartup();
            this.OnStartup();
        }
        
        /// <summary>
        /// Charts are put into initialization mode, bound, then released, in that order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }
        
        /// <summary>
        /// With no data host there is no cache to restore; with one, cached members are filled only
        /// once its cache has been initialized.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCachedData()
        {
            if ((this.DataHost == null))
            {
                return;
            }
            if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }
        
        /// <summary>
        /// No data is loaded here; the step stays empty within the startup sequence.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }
        
        /// <summary>
        /// Nothing is bound; the step stays empty between the begin and end of initialization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }
        
        /// <summary>
        /// These caching helpers forward to DataHost with this sheet as the owner.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching(this, MemberName);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }
        
        /// <summary>
        /// The sheet enters initialization first and each chart after it; EndInitialization
        /// releases them in reverse order, sheet last.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void BeginInitialization()
        {
            this.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SignalDSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SpectrumDSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_DemodDSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SignalSSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SpecSSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_DemodSSB)).BeginInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void EndInitialization()
        {
            ((System.ComponentModel.ISupportInitialize)(this.Chart_DemodSSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SpecSSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SignalSSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_DemodDSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SpectrumDSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_SignalDSB)).EndInit();
            // The sheet ends initialization only after every chart has.
            this.EndInit();
        }
        
        /// <summary>
        /// Wraps six existing chart shapes on Sheet6, found by name, as host controls, then creates
        /// the buttons and labels that the handlers above refer to through these fields.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeControls()
        {
            this.Chart_SignalDSB = Globals.Factory.CreateChart(null, null, "Sheet6:Chart 3", "Chart_SignalDSB", this);
            this.Chart_SpectrumDSB = Globals.Factory.CreateChart(null, null, "Sheet6:Chart 5", "Chart_SpectrumDSB", this);
            this.Chart_DemodDSB = Globals.Factory.CreateChart(null, null, "Sheet6:Chart 6", "Chart_DemodDSB", this);
            this.Chart_SignalSSB = Globals.Factory.CreateChart(null, null, "Sheet6:Chart 13", "Chart_SignalSSB", this);
            this.Chart_SpecSSB = Globals.Factory.CreateChart(null, null, "Sheet6:Chart 14", "Chart_SpecSSB", this);
            this.Chart_DemodSSB = Globals.Factory.CreateChart(null, null, "Sheet6:Chart 15", "Chart_DemodSSB", this);
            this.buttonAnalDSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "21954F8312704A24F8728DE72484918D4AEB42", "21954F8312704A24F8728DE72484918D4AEB42", this, "buttonAnalDSB");
            this.buttonDemDSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "3D33246903B36234DED3BF9C3C393FE599BFE3", "3D33246903B36234DED3BF9C3C393FE599BFE3", this, "buttonDemDSB");
            this.buttonModDSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "9456A2A589F87A943C09B24890E9B48BBCB459", "9456A2A589F87A943C09B24890E9B48BBCB459", this, "buttonModDSB");
            this.buttonPlaySrc = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "173A7DC27182821482918AFF1E3B33C1E6A551", "173A7DC27182821482918AFF1E3B33C1E6A551", this, "buttonPlaySrc");
            this.buttonPlayDemDSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "1F436F2621ADB014F7C184B91C31135AC27E41", "1F436F2621ADB014F7C184B91C31135AC27E41", this, "buttonPlayDemDSB");
            this.labelPleaseWait = new Microsoft.Office.Tools.Excel.Controls.Label(Globals.Factory, this.ItemProvider, this.HostContext, "125E3E939121B91407118A991EFDCE891006D1", "125E3E939121B91407118A991EFDCE891006D1", this, "labelPleaseWait");
            this.labelDSB = new Microsoft.Office.Tools.Excel.Controls.Label(Globals.Factory, this.ItemProvider, this.HostContext, "18475B07E1157414E4018F5A12446AF6161EE1", "18475B07E1157414E4018F5A12446AF6161EE1", this, "labelDSB");
            this.labelSSB = new Microsoft.Office.Tools.Excel.Controls.Label(Globals.Factory, this.ItemProvider, this.HostContext, "1A8B44FE2154C3140331870C1DE2676F410471", "1A8B44FE2154C3140331870C1DE2676F410471", this, "labelSSB");
            this.buttonModSSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "1A87F263115FC814E301AF4E12A7826F0ECEC1", "1A87F263115FC814E301AF4E12A7826F0ECEC1", this, "buttonModSSB");
            this.buttonAnalSSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "157B09A971988A14DF3188ED1593B024D06631", "157B09A971988A14DF3188ED1593B024D06631", this, "buttonAnalSSB");
            this.buttonDemSSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "10105209510A7114B871B2E910AAB5514044A1", "10105209510A7114B871B2E910AAB5514044A1", this, "buttonDemSSB");
            this.buttonPlayDemSSB = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "1740798C81618F142B31AA161DA4A8F9AC4751", "1740798C81618F142B31AA161DA4A8F9AC4751", this, "buttonPlayDemSSB");
            this.buttonLoadDefaultSrc = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "2ACB5EAC82C6572476B2919821686D966625A2", "2ACB5EAC82C6572476B2919821686D966625A2", this, "buttonLoadDefaultSrc");
            this.buttonGenSrc = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "2D33C3508236B1249242B5AF2FEF4B8DF01B32", "2D33C3508236B1249242B5AF2FEF4B8DF01B32", this, "buttonGenSrc");
            this.buttonLoadFileSrc = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "2F693DB5B2234624A8328F01279F7642ACB162", "2F693DB5B2234624A8328F01279F7642ACB162", this, "buttonLoadFileSrc");
            this.buttonInitialize = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "2B8E261E2268B624CB52A303249704AC6EA182", "2B8E261E2268B624CB52A303249704AC6EA182", this, "buttonInitialize");
            this.buttonDemDSB2 = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "2E62AB6E8217E2247D82BDD12B1B5B1763E842", "2E62AB6E8217E2247D82BDD12B1B5B1763E842", this, "buttonDemDSB2");
            this.buttonDemSSB2 = new Microsoft.Office.Tools.Excel.Controls.Button(Globals.Factory, this.ItemProvider, this.HostContext, "2ACB18D8B2B8B5248D62B83D2F7F9A00943392", "2ACB18D8B2B8B5248D62B83D2F7F9A00943392", this, "buttonDemSSB2");
        }
        
        /// <summary>
        /// Each processing button starts disabled, in line with the step order the handlers
        /// enforce; the load, generate and initialize buttons get no Enabled setting, so they start
        /// enabled.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void InitializeComponents()
        {
            this.buttonAnalDSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAnalDSB.Enabled = false;
            this.buttonAnalDSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonAnalDSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAnalDSB.Name = "buttonAnalDSB";
            this.buttonAnalDSB.Text = "周波数解析";
            this.buttonAnalDSB.UseVisualStyleBackColor = false;
            this.buttonDemDSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDemDSB.Enabled = false;
            this.buttonDemDSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonDemDSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDemDSB.Name = "buttonDemDSB";
            this.buttonDemDSB.Text = "復調\r\n（整流のみ）";
            this.buttonDemDSB.UseVisualStyleBackColor = false;
            this.buttonModDSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonModDSB.Enabled = false;
            this.buttonModDSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonModDSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonModDSB.Name = "buttonModDSB";
            this.buttonModDSB.Text = "変調";
            this.buttonModDSB.UseVisualStyleBackColor = false;
            this.buttonPlaySrc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlaySrc.Enabled = false;
            this.buttonPlaySrc.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlaySrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPlaySrc.Name = "buttonPlaySrc";
            this.buttonPlaySrc.Text = "聴いてみる";
            this.buttonPlaySrc.UseVisualStyleBackColor = false;
            this.buttonPlayDemDSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlayDemDSB.Enabled = false;
            this.buttonPlayDemDSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonPlayDemDSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPlayDemDSB.Name = "buttonPlayDemDSB";
            this.buttonPlayDemDSB.Text = "復調波形の再生";
            this.buttonPlayDemDSB.UseVisualStyleBackColor = false;
            this.labelPleaseWait.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.labelPleaseWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.labelPleaseWait.ForeColor = System.Drawing.Color.Yellow;
            this.labelPleaseWait.Name = "labelPleaseWait";
            this.labelPleaseWait.Text = "処理中です。\r\nしばらくお待ちください。";
            this.labelPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The wait label starts hidden; the handlers show it only around cell writes and
            // processing.
            this.labelPleaseWait.Visible = false;
            this.labelDSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.labelDSB.Name = "labelDSB";
            this.labelDSB.Text = "両側振幅変調 (AM-DSB)";
            this.labelSSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.labelSSB.Name = "labelSSB";
            this.labelSSB.Text = "片側振幅変調 (AM-SSB)";
            this.buttonModSSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonModSSB.Enabled = false;
            this.buttonModSSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonModSSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonModSSB.Name = "buttonModSSB";
            this.buttonModSSB.Text = "変調";
            this.buttonModSSB.UseVisualStyleBackColor = false;
            this.buttonAnalSSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAnalSSB.Enabled = false;
            this.buttonAnalSSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonAnalSSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAnalSSB.Name = "buttonAnalSSB";
            this.buttonAnalSSB.Text = "周波数解析";
            this.buttonAnalSSB.UseVisualStyleBackColor = false;
            this.buttonDemSSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDemSSB.Enabled = false;
            this.buttonDemSSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonDemSSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDemSSB.Name = "buttonDemSSB";
            this.buttonDemSSB.Text = "復調\r\n（整流のみ）";
            this.buttonDemSSB.UseVisualStyleBackColor = false;
            this.buttonPlayDemSSB.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlayDemSSB.Enabled = false;
            this.buttonPlayDemSSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonPlayDemSSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPlayDemSSB.Name = "buttonPlayDemSSB";
            this.buttonPlayDemSSB.Text = "復調波形の再生";
            this.buttonPlayDemSSB.UseVisualStyleBackColor = false;
            this.buttonLoadDefaultSrc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLoadDefaultSrc.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadDefaultSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonLoadDefaultSrc.Name = "buttonLoadDefaultSrc";
            this.buttonLoadDefaultSrc.Text = "サンプル波形\r\nを読み込む";
            this.buttonLoadDefaultSrc.UseVisualStyleBackColor = false;
            this.buttonGenSrc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonGenSrc.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGenSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonGenSrc.Name = "buttonGenSrc";
            this.buttonGenSrc.Text = "Cos 波形を\r\n生成する";
            this.buttonGenSrc.UseVisualStyleBackColor = false;
            this.buttonLoadFileSrc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLoadFileSrc.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadFileSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonLoadFileSrc.Name = "buttonLoadFileSrc";
            this.buttonLoadFileSrc.Text = "Wav ファイルから\r\n波形を読み込む";
            this.buttonLoadFileSrc.UseVisualStyleBackColor = false;
            this.buttonInitialize.BackColor = System.Drawing.SystemColors.Control;
            this.buttonInitialize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonInitialize.Name = "buttonInitialize";
            this.buttonInitialize.Text = "シートの初期化";
            this.buttonInitialize.UseVisualStyleBackColor = false;
            // The charts never push values back to a data source.
            this.Chart_SignalDSB.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
            this.Chart_SpectrumDSB.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
            this.Chart_DemodDSB.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
            this.Chart_SignalSSB.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
            this.Chart_SpecSSB.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
            this.Chart_DemodSSB.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
            this.buttonDemDSB2.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDemDSB2.Enabled = false;
            this.buttonDemDSB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonDemDSB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDemDSB2.Name = "buttonDemDSB2";
            this.buttonDemDSB2.Text = "復調\r\n（整流+LPF）";
            this.buttonDemDSB2.UseVisualStyleBackColor = false;
            this.buttonDemSSB2.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDemSSB2.Enabled = false;
            this.buttonDemSSB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.buttonDemSSB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDemSSB2.Name = "buttonDemSSB2";
            this.buttonDemSSB2.Text = "復調\r\n（整流＋LPF）";
            this.buttonDemSSB2.UseVisualStyleBackColor = false;
            // Every control shares the sheet's BindingContext.
            this.buttonAnalDSB.BindingContext = this.BindingContext;
            this.buttonDemDSB.BindingContext = this.BindingContext;
            this.buttonModDSB.BindingContext = this.BindingContext;
            this.buttonPlaySrc.BindingContext = this.BindingContext;
            this.buttonPlayDemDSB.BindingContext = this.BindingContext;
            this.labelPleaseWait.BindingContext = this.BindingContext;
            this.labelDSB.BindingContext = this.BindingContext;
            this.labelSSB.BindingContext = this.BindingContext;
            this.buttonModSSB.BindingContext = this.BindingContext;
            this.buttonAnalSSB.BindingContext = this.BindingContext;
            this.buttonDemSSB.BindingContext = this.BindingContext;
            this.buttonPlayDemSSB.BindingContext = this.BindingContext;
            this.buttonLoadDefaultSrc.BindingContext = this.BindingContext;
            this.buttonGenSrc.BindingContext = this.BindingContext;
            this.buttonLoadFileSrc.BindingContext = this.BindingContext;
            this.buttonInitialize.BindingContext = this.BindingContext;
            this.buttonDemDSB2.BindingContext = this.BindingContext;
            this.buttonDemSSB2.BindingContext = this.BindingContext;
        }
        
        /// <summary>
        /// Forwards to DataHost like the caching helpers.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }
        
        /// <summary>
        /// On shutdown the six charts are disposed, the last created first, and only then does the
        /// base shutdown run.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            ((System.IDisposable)(this.Chart_DemodSSB)).Dispose();
            ((System.IDisposable)(this.Chart_SpecSSB)).Dispose();
            ((System.IDisposable)(this.Chart_SignalSSB)).Dispose();
            ((System.IDisposable)(this.Chart_DemodDSB)).Dispose();
            ((System.IDisposable)(this.Chart_SpectrumDSB)).Dispose();
            ((System.IDisposable)(this.Chart_SignalDSB)).Dispose();
            base.OnShutdown();
        }
        #endregion
    }
}
