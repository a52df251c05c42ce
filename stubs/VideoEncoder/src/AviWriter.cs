// Stand-in for the video encoder library of the CreateVideo tool (the first commit names none): writes
// an AVI (RIFF) file with one Motion-JPEG video stream (each frame a JPEG picture) and, when given, the
// samples of a WAV file as its sound stream, interleaved second by second, with an idx1 index.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VideoEncoder
{
    /// <summary>
    /// Writes Motion-JPEG AVI files.
    /// </summary>
    public static class AviWriter
    {
        private const int AVIF_HASINDEX = 0x10;
        private const int AVIF_ISINTERLEAVED = 0x100;
        private const int AVIIF_KEYFRAME = 0x10;

        /// <summary>
        /// Writes the frames (JPEG pictures of width x height) at framesPerSecond, with the sound if not null.
        /// </summary>
        public static void Write(string path, int width, int height, int framesPerSecond, IList<byte[]> jpegFrames, WaveFile sound)
        {
            if (jpegFrames == null || jpegFrames.Count == 0)
            {
                throw new ArgumentException("a video needs at least one frame");
            }
            int maxFrame = 0;
            foreach (byte[] frame in jpegFrames)
            {
                maxFrame = Math.Max(maxFrame, frame.Length);
            }
            int streams = sound == null ? 1 : 2;
            List<int[]> index = new List<int[]>();   // chunk id (0 video, 1 sound), offset, size

            using (FileStream fs = File.Create(path))
            using (BinaryWriter w = new BinaryWriter(fs))
            {
                long riff = Begin(w, "RIFF", "AVI ");
                long hdrl = Begin(w, "LIST", "hdrl");

                long avih = Begin(w, "avih", null);
                w.Write(1000000 / framesPerSecond);
                w.Write(maxFrame * framesPerSecond + (sound == null ? 0 : sound.AvgBytesPerSec));
                w.Write(0);
                w.Write(AVIF_HASINDEX | AVIF_ISINTERLEAVED);
                w.Write(jpegFrames.Count);
                w.Write(0);
                w.Write(streams);
                w.Write(maxFrame);
                w.Write(width);
                w.Write(height);
                w.Write(new byte[16]);
                End(w, avih);

                long vstrl = Begin(w, "LIST", "strl");
                long vstrh = Begin(w, "strh", null);
                FourCC(w, "vids");
                FourCC(w, "MJPG");
                w.Write(0);                 // flags
                w.Write((short)0);          // priority
                w.Write((short)0);          // language
                w.Write(0);                 // initial frames
                w.Write(1);                 // scale
                w.Write(framesPerSecond);   // rate
                w.Write(0);                 // start
                w.Write(jpegFrames.Count);  // length
                w.Write(maxFrame);          // suggested buffer size
                w.Write(-1);                // quality
                w.Write(0);                 // sample size
                w.Write((short)0);
                w.Write((short)0);
                w.Write((short)width);
                w.Write((short)height);
                End(w, vstrh);
                long vstrf = Begin(w, "strf", null);
                w.Write(40);                // BITMAPINFOHEADER
                w.Write(width);
                w.Write(height);
                w.Write((short)1);
                w.Write((short)24);
                FourCC(w, "MJPG");
                w.Write(width * height * 3);
                w.Write(new byte[16]);
                End(w, vstrf);
                End(w, vstrl);

                if (sound != null)
                {
                    long astrl = Begin(w, "LIST", "strl");
                    long astrh = Begin(w, "strh", null);
                    FourCC(w, "auds");
                    w.Write(0);
                    w.Write(0);
                    w.Write((short)0);
                    w.Write((short)0);
                    w.Write(0);
                    w.Write((int)sound.BlockAlign);             // scale
                    w.Write(sound.AvgBytesPerSec);              // rate: scale/rate is one block
                    w.Write(0);
                    w.Write(sound.Data.Length / sound.BlockAlign);
                    w.Write(sound.AvgBytesPerSec);
                    w.Write(-1);
                    w.Write((int)sound.BlockAlign);             // sample size
                    w.Write(new byte[8]);
                    End(w, astrh);
                    long astrf = Begin(w, "strf", null);
                    w.Write(sound.Format);
                    if (sound.Format.Length == 16)
                    {
                        w.Write((short)0);                      // WAVEFORMATEX cbSize
                    }
                    End(w, astrf);
                    End(w, astrl);
                }
                End(w, hdrl);

                long movi = Begin(w, "LIST", "movi");
                long moviData = movi + 4;                       // offsets count from the "movi" type
                int soundPerSecond = sound == null ? 0 : sound.AvgBytesPerSec - sound.AvgBytesPerSec % sound.BlockAlign;
                int frameNo = 0;
                int soundPos = 0;
                while (frameNo < jpegFrames.Count || (sound != null && soundPos < sound.Data.Length))
                {
                    for (int i = 0; i < framesPerSecond && frameNo < jpegFrames.Count; i++, frameNo++)
                    {
                        index.Add(new int[] { 0, (int)(w.BaseStream.Position - moviData), jpegFrames[frameNo].Length });
                        Chunk(w, "00dc", jpegFrames[frameNo], 0, jpegFrames[frameNo].Length);
                    }
                    if (sound != null && soundPos < sound.Data.Length)
                    {
                        int count = Math.Min(soundPerSecond, sound.Data.Length - soundPos);
                        index.Add(new int[] { 1, (int)(w.BaseStream.Position - moviData), count });
                        Chunk(w, "01wb", sound.Data, soundPos, count);
                        soundPos += count;
                    }
                }
                End(w, movi);

                long idx1 = Begin(w, "idx1", null);
                foreach (int[] entry in index)
                {
                    FourCC(w, entry[0] == 0 ? "00dc" : "01wb");
                    w.Write(AVIIF_KEYFRAME);
                    w.Write(entry[1]);
                    w.Write(entry[2]);
                }
                End(w, idx1);
                End(w, riff);
            }
        }

        private static void FourCC(BinaryWriter w, string code)
        {
            w.Write(Encoding.ASCII.GetBytes(code));
        }

        /// <summary>
        /// Starts a chunk (or a RIFF/LIST with its type); returns the position of its size field.
        /// </summary>
        private static long Begin(BinaryWriter w, string id, string type)
        {
            FourCC(w, id);
            long sizePos = w.BaseStream.Position;
            w.Write(0);
            if (type != null)
            {
                FourCC(w, type);
            }
            return sizePos;
        }

        /// <summary>
        /// Writes the chunk's size (without the pad byte) and pads it to an even length.
        /// </summary>
        private static void End(BinaryWriter w, long sizePos)
        {
            long end = w.BaseStream.Position;
            w.BaseStream.Position = sizePos;
            w.Write((int)(end - sizePos - 4));
            w.BaseStream.Position = end;
            if (((end - sizePos - 4) & 1) == 1)
            {
                w.Write((byte)0);
            }
        }

        private static void Chunk(BinaryWriter w, string id, byte[] data, int offset, int count)
        {
            FourCC(w, id);
            w.Write(count);
            w.Write(data, offset, count);
            if ((count & 1) == 1)
            {
                w.Write((byte)0);
            }
        }
    }
}
