/*
 * Describes AMR output for the audio pipeline: a fixed 8000 Hz rate, a stored quality value and
 * writer factories. MVAFormat keeps those values and swaps only the writer type, since both
 * factory methods are virtual.
 */
using System;
using System.IO;

namespace TTSBridge
{
    public class AMRFormat : IAudioFormat
    {
        private int mSamplingQuality;

        /// <summary>
        /// The quality is only stored and returned by getSampleQuality, and nothing here validates
        /// it.
        /// </summary>
        public AMRFormat(int sampleQuality) {
            mSamplingQuality = sampleQuality;
        }

        public virtual IAudioWriter createAudioWriter(string filename) {
            return new AMRStreamWriter(filename);
        }
        public virtual IAudioWriter createAudioWriter(MemoryStream stream) {
            return new AMRStreamWriter(stream);
        }

        public int getSampleQuality() {
            return mSamplingQuality;
        }

        // AMR-NB only supports 8kHz
        public uint getSampleRate() {
            return 8000;
        }

        public uint getSampleSize() {
            return (uint)Math.Ceiling(440.0);
        }
    }

    public class MVAFormat : AMRFormat
    {
        public MVAFormat(int sampleQuality) : base(sampleQuality) { }

        public override IAudioWriter createAudioWriter(string filename) {
            return new MVAStreamWriter(filename);
        }

        public override IAudioWriter createAudioWriter(MemoryStream stream) {
            return new MVAStreamWriter(stream);
        }
    }
}
