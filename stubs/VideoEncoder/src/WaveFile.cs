// Stand-in for the video encoder library of the CreateVideo tool (the first commit names none): reads
// the sound of a RIFF WAVE (.wav) file, the only sound format the tool takes.
using System;
using System.IO;
using System.Text;

namespace VideoEncoder
{
    /// <summary>
    /// A WAV file's format block ("fmt ") and its samples ("data").
    /// </summary>
    public class WaveFile
    {
        /// <summary>
        /// The "fmt " chunk as it is in the file (WAVEFORMAT or WAVEFORMATEX).
        /// </summary>
        public byte[] Format { get; private set; }

        /// <summary>
        /// The samples.
        /// </summary>
        public byte[] Data { get; private set; }

        public short FormatTag { get { return BitConverter.ToInt16(this.Format, 0); } }

        public short Channels { get { return BitConverter.ToInt16(this.Format, 2); } }

        public int SamplesPerSec { get { return BitConverter.ToInt32(this.Format, 4); } }

        public int AvgBytesPerSec { get { return BitConverter.ToInt32(this.Format, 8); } }

        public short BlockAlign { get { return BitConverter.ToInt16(this.Format, 12); } }

        public short BitsPerSample { get { return BitConverter.ToInt16(this.Format, 14); } }

        /// <summary>
        /// Length of the sound in seconds.
        /// </summary>
        public double Seconds { get { return (double)this.Data.Length / this.AvgBytesPerSec; } }

        /// <summary>
        /// Reads a .wav file; a file that is not RIFF WAVE or lacks "fmt "/"data" throws InvalidDataException.
        /// </summary>
        public static WaveFile Read(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            if (bytes.Length < 12 || Encoding.ASCII.GetString(bytes, 0, 4) != "RIFF" || Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE")
            {
                throw new InvalidDataException("not a RIFF WAVE file: " + path);
            }
            WaveFile wave = new WaveFile();
            int pos = 12;
            while (pos + 8 <= bytes.Length)
            {
                string id = Encoding.ASCII.GetString(bytes, pos, 4);
                int size = BitConverter.ToInt32(bytes, pos + 4);
                int start = pos + 8;
                size = Math.Max(0, Math.Min(size, bytes.Length - start));
                byte[] body = new byte[size];
                Buffer.BlockCopy(bytes, start, body, 0, size);
                if (id == "fmt ")
                {
                    wave.Format = body;
                }
                else if (id == "data")
                {
                    wave.Data = body;
                }
                pos = start + size + (size & 1);
            }
            if (wave.Format == null || wave.Format.Length < 16 || wave.Data == null || wave.AvgBytesPerSec <= 0 || wave.BlockAlign <= 0)
            {
                throw new InvalidDataException("no sound format or samples in " + path);
            }
            return wave;
        }

        /// <summary>
        /// The same sound cut to the given length, or made up to it with silence.
        /// </summary>
        public WaveFile WithLength(double seconds)
        {
            int length = (int)(seconds * this.AvgBytesPerSec);
            length -= length % this.BlockAlign;
            byte[] data = new byte[length];
            // unsigned 8-bit PCM is silent at 0x80, every other sample format at 0
            if (this.FormatTag == 1 && this.BitsPerSample == 8)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = 0x80;
                }
            }
            Buffer.BlockCopy(this.Data, 0, data, 0, Math.Min(length, this.Data.Length));
            return new WaveFile { Format = this.Format, Data = data };
        }
    }
}
