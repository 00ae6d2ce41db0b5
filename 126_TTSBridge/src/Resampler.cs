/*
 * Converts mono 16-bit audio between sample rates through a native Speex resampler, or copies it
 * unchanged when the rates match. The constructor sizes one output buffer, which each writeSample
 * call refills and returns with its count of valid samples.
 */
using System;
using System.Runtime.InteropServices;

namespace TTSBridge
{
    internal class Resampler : IDisposable {

        private IntPtr mSpeexResampler = IntPtr.Zero;
        private short[] mResampledBuffer;
        private uint mFreqIn;
        private uint mFreqOut;

        // To detect redundant calls
        private bool disposedValue;

        public struct ResampledBuffer {
            public short[] buffer;
            public uint size;
        }

        public Resampler(uint freqIn, uint freqOut, int quality, uint sampleSize) {
            mFreqIn = freqIn;
            mFreqOut = freqOut;

            if (freqIn != freqOut) {
                int err;
                mSpeexResampler = TTSFunctions.spx_resamplerInit(1, freqIn, freqOut, quality, out err);
            }

            // Output capacity scales the input block size by the rate ratio and rounds up, so 440
            // samples at 16000 to 8000 Hz give ceil(8000*440/16000) = 220.
            int outputBufferSize = (int)Math.Ceiling((double)(freqOut * sampleSize) / freqIn);
            mResampledBuffer = new short[outputBufferSize];
        }

        public ResampledBuffer writeSample(IntPtr shortSamplePtr, uint samples)
        {
            uint inSamples = samples;
            // outSamples starts as the buffer capacity, and the Speex call updates both counts to
            // the samples consumed and produced.
            uint outSamples = (uint)mResampledBuffer.Length;

            if (mFreqIn != mFreqOut) {
                TTSFunctions.spx_resamplerWriteIntSample(mSpeexResampler, 0, shortSamplePtr, ref inSamples, mResampledBuffer, ref outSamples);
            }
            else {
                // Passthrough needs samples to be no larger than the buffer length, otherwise
                // Marshal.Copy throws.
                Marshal.Copy(shortSamplePtr, mResampledBuffer, 0, (int)samples);
                outSamples = samples;
            }
            return new ResampledBuffer { buffer = mResampledBuffer, size = outSamples };
        }

        ~Resampler() {
            Dispose();
        }

        public void Dispose()
        {
            if (!disposedValue) {
                if (mSpeexResampler != IntPtr.Zero) {
                    TTSFunctions.spx_resamplerDestroy(mSpeexResampler);
                }
                mResampledBuffer = null;
                disposedValue = true;
            }
        }
    }
}
