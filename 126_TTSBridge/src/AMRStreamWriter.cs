using System;
using System.IO;

namespace TTSBridge
{
    internal class AMRStreamWriter : IDisposable, IAudioWriter
    {
        /// <summary>
        /// This magic header must come before the first encoded frame.
        /// </summary>
        static byte[] AMR_HEADER = System.Text.Encoding.UTF8.GetBytes("#!AMR\n");
        protected Stream mStream;
        protected bool mFinished = false;
        private AMREncoder mAMREncoder;

        public AMRStreamWriter(string outputFile) {
            mStream = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite);
            start();
        }

        public AMRStreamWriter(MemoryStream stream) {
            mStream = stream;
            start();
        }

        /// <summary>
        /// The header is written before the encoder starts. Subclasses override initializeHeader to
        /// change it.
        /// </summary>
        protected virtual void start() {
            initializeHeader();
            mAMREncoder = new AMREncoder();
            mAMREncoder.start();
        }

        protected virtual void initializeHeader() {
            mStream.Write(AMR_HEADER, 0, AMR_HEADER.Length);
        }

        public void writePCMChunk(short[] buffer, int offset, int size)
        {
            // Each call encodes the given part of the buffer as one frame. The byte count comes from the encoder.
            short[] samples = buffer;
            if (offset != 0 || size != buffer.Length) {
                // The encoder reads a whole 160-sample AMR-NB frame, so a short chunk is padded with silence.
                samples = new short[Math.Max(size, 160)];
                Array.Copy(buffer, offset, samples, 0, size);
            }
            AMREncoder.Packet packet = mAMREncoder.writeSample(samples);
            mStream.Write(packet.buffer, 0, packet.length);
        }

        public virtual void finish()
        {
            if (mFinished) {
                return;
            }
            // The flag is set before closing, so later finish, Dispose or finalizer calls return
            // early.
            mFinished = true;
            mAMREncoder.stop();
            mStream.Close();
        }

        ~AMRStreamWriter() {
            Dispose();
        }

        public void Dispose() {
            finish();
        }
    }
}
