using System;
using System.IO;
using System.Media;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

// Wav file I/O and playback

namespace ExcelDSP
{
    // One channel of a RIFF WAV as doubles in -1..1
    class RiffWav1ch_Double
    {
        public double[] dat;
        public int rate;

        /// <summary>
        /// True once samples are held: given to the constructor, or read successfully.
        /// </summary>
        public bool Ready
        {
            get
            {
                return dat != null;
            }
        }

        public RiffWav1ch_Double(double[] dat, int rate)
        {
            this.dat = dat;
            this.rate = rate;
        }

        /// <summary>
        /// Reads a wav file that this assembly embeds under the given file name.
        /// </summary>
        public void ReadResource(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                Read(stream);
            }
        }

        /// <summary>
        /// Asks the user for a wav file and reads it. Cancel changes nothing.
        /// </summary>
        public void ReadFile(string description)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = description + "|*.wav";
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                using (Stream stream = File.OpenRead(dialog.FileName))
                {
                    Read(stream);
                }
            }
        }

        /// <summary>
        /// 16-bit PCM, any number of channels; the first channel is kept. On failure a message is
        /// shown and nothing changes.
        /// </summary>
        private void Read(Stream stream)
        {
            try
            {
                BinaryReader reader = new BinaryReader(stream);
                if (Tag(reader) != "RIFF")
                    throw new InvalidDataException();
                reader.ReadInt32();
                if (Tag(reader) != "WAVE")
                    throw new InvalidDataException();
                int format = 0, channels = 0, samplerate = 0, align = 0, bits = 0;
                byte[] data = null;
                while (data == null)
                {
                    string id = Tag(reader);
                    int size = reader.ReadInt32();
                    if (id == "fmt ")
                    {
                        format = reader.ReadInt16();
                        channels = reader.ReadInt16();
                        samplerate = reader.ReadInt32();
                        reader.ReadInt32();     // bytes per second
                        align = reader.ReadInt16();
                        bits = reader.ReadInt16();
                        reader.ReadBytes(size - 16);
                    }
                    else if (id == "data")
                    {
                        data = reader.ReadBytes(size);
                    }
                    else
                    {
                        reader.ReadBytes(size + size % 2);  // chunks are padded to even size
                    }
                }
                if (format != 1 || bits != 16 || channels < 1 || samplerate <= 0)
                    throw new InvalidDataException();
                double[] x = new double[data.Length / align];
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = BitConverter.ToInt16(data, i * align) / 32768.0;
                }
                this.rate = samplerate;
                this.dat = x;
            }
            catch
            {
                MessageBox.Show("wav ファイルの読込に失敗しました。（16 ビット PCM の wav ファイルとしてください。）");
            }
        }

        private static string Tag(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(4);
            if (b.Length < 4)
                throw new EndOfStreamException();
            return Encoding.ASCII.GetString(b);
        }

        /// <summary>
        /// Plays the samples, clipped to -1..1, as 16-bit PCM mono and waits until the end.
        /// </summary>
        public void Play()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + 2 * dat.Length);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);         // PCM
                writer.Write((short)1);         // mono
                writer.Write(rate);
                writer.Write(2 * rate);         // bytes per second
                writer.Write((short)2);         // block align
                writer.Write((short)16);        // bits per sample
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(2 * dat.Length);
                for (int i = 0; i < dat.Length; i++)
                {
                    writer.Write((short)Math.Round(32767 * Math.Max(-1.0, Math.Min(1.0, dat[i]))));
                }
                writer.Flush();
                stream.Position = 0;
                using (SoundPlayer player = new SoundPlayer(stream))
                {
                    player.PlaySync();
                }
            }
        }
    }
}
