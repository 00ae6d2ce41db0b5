using System;
using System.IO;
using System.Text;

namespace TTSBridge
{
    public class WaveStreamWriter : IDisposable, IAudioWriter
    {
        /// <summary>
        /// Fixed 24-byte prefix through the channel count; the sample rate goes straight after it,
        /// so its length sets every later header offset.
        /// </summary>
        private static byte[] WAV_HEADER = {
            0x52, 0x49, 0x46, 0x46, // RIFF
            00, 00, 00, 00, // 32b file size = overall size - 8 at the end after file is written
            0x57, 0x41, 0x56, 0x45, // WAVE
            0x66, 0x6D, 0x74, 0x20, // fmt_
            0x10, 0, 0, 0, // <PCM> <Chunk size=16 bytes
            0x01, 0, // <FormatTag PCM=1> 
            0x01, 0 // <Channels>
            // note we Skip <SampleRate>
        };

        private static byte[] WAV_DATA = { 0x64, 0x61, 0x74, 0x61 }; // data

        private Stream stream;
        private uint bufferSize;
        /// <summary>
        /// Guards finish so the header is patched and the stream closed at most once.
        /// </summary>
        private bool streamFinished;

        public WaveStreamWriter(uint sampleRate, byte numChannels, byte bitSize, string outputFile)
        {
            this.stream = new FileStream(outputFile, FileMode.Create, FileAccess.Write);

            this.initializeHeader(sampleRate, numChannels, bitSize);
        }

        public WaveStreamWriter(uint sampleRate, byte numChannels, byte bitSize, MemoryStream stream)
        {
            this.stream = stream;

            this.initializeHeader(sampleRate, numChannels, bitSize);
        }

        /// <summary>
        /// Writes a 44-byte header with zero sizes; finish patches them after all samples are
        /// written. For example, 22050 Hz, 1 channel and 16 bits give a ByteRate of 44100 and a
        /// BlockAlign of 2.
        /// </summary>
        private void initializeHeader(uint sampleRate, byte numChannels, byte bitSize)
        {
            this.stream.Write(WAV_HEADER, 0, WAV_HEADER.Length);

            // <SampleRate>
            this.stream.Write(BitConverter.GetBytes(sampleRate), 0, 4);

            // <ByteRate>
            this.stream.Write(BitConverter.GetBytes((uint)(sampleRate * numChannels * bitSize / 8)), 0, 4);

            // <BlockAlign>
            this.stream.Write(BitConverter.GetBytes((ushort)(numChannels * bitSize / 8)), 0, 2);

            // <BitPerSample> DataChunk not compressed.
            this.stream.Write(BitConverter.GetBytes((ushort)(bitSize)), 0, 2);

            // data
            this.stream.Write(WAV_DATA, 0, 4);
            // <sampleCount> 32-bit size
            this.stream.Write(BitConverter.GetBytes((uint)(0)), 0, 4);
        }

        public void writePCMChunk(byte[] buffer, int offset, int size)
        {
            // The running byte count is the only source for both size fields patched in finish.
            this.bufferSize += (uint)size;
            this.stream.Write(buffer, offset, size);
        }

        public void writePCMChunk(short[] buffer, int offset, int size)
        {
            byte[] converted = new byte[size * 2];

            this.bufferSize += (uint)size * 2;
            Buffer.BlockCopy(buffer, offset * 2, converted, 0, converted.Length);
            this.stream.Write(converted, 0, converted.Length);
        }

        /// <summary>
        /// Finalizes Wave file. Can only be used once Stream would not accept any more data.
        /// </summary>
        public void finish()
        {
            if (this.streamFinished)
            {
                // Returning early makes Dispose after an explicit finish harmless.
                return;
            }

            // now come back to the header and fix up the chunk size and the data length
            this.stream.Seek(4, SeekOrigin.Begin);
            // <ChunkSize>
            this.stream.Write(BitConverter.GetBytes((uint)(36 + this.bufferSize)), 0, 4);

            // Offset 40 is the data size that follows the "data" tag at offset 36; it depends on
            // the prefix staying 24 bytes.
            this.stream.Seek(40, SeekOrigin.Begin);
            this.stream.Write(BitConverter.GetBytes((uint)(this.bufferSize)), 0, 4);

            // Closing here means no more chunks can be written after finish.
            this.stream.Close();
            this.streamFinished = true;
        }

        /// <summary>
        /// Cleans up streams.
        /// </summary>
        public void Dispose()
        {
            // Finishing on dispose keeps a writer dropped without finish from leaving zero sizes
            // in the header.
            this.finish();

            GC.SuppressFinalize(this);
        }
    }

    public interface IAudioWriter
    {
        void writePCMChunk(short[] buffer, int offset, int size);

        void finish();
    }
}
