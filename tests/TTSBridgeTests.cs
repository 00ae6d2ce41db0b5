using System;
using System.IO;
using System.Runtime.InteropServices;
using TTSBridge;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The managed half of the speech bridge: the WAV writer and the resampler's copy path at equal
    /// rates, which call no native engine.
    /// </summary>
    public class TTSBridgeTests
    {
        [Fact]
        public void WaveWriterWritesTheSamplesFromTheOffset()
        {
            MemoryStream stream = new MemoryStream();
            WaveStreamWriter writer = new WaveStreamWriter(8000, 1, 16, stream);

            writer.writePCMChunk(new short[] { 1, 2, 3, 4 }, 1, 2);
            writer.finish();

            byte[] wav = stream.ToArray();
            Assert.Equal(44 + 4, wav.Length);
            Assert.Equal(4u, BitConverter.ToUInt32(wav, 40));
            Assert.Equal(new short[] { 2, 3 }, new[] { BitConverter.ToInt16(wav, 44), BitConverter.ToInt16(wav, 46) });
        }

        [Fact]
        public void ResamplerAtEqualRatesReportsTheCopiedCount()
        {
            Resampler resampler = new Resampler(8000, 8000, 10, 4);
            IntPtr samples = Marshal.AllocCoTaskMem(4 * 2);
            try
            {
                Marshal.Copy(new short[] { 1, 2, 3, 4 }, 0, samples, 4);
                resampler.writeSample(samples, 4);

                // The last chunk of a synthesis is shorter than the buffer.
                Resampler.ResampledBuffer last = resampler.writeSample(samples, 2);

                Assert.Equal(2u, last.size);
            }
            finally
            {
                Marshal.FreeCoTaskMem(samples);
                resampler.Dispose();
            }
        }
    }
}
