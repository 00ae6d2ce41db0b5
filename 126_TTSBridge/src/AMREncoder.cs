/*
 * Wraps a native AMR encoder handle: start obtains it, writeSample encodes one block of samples
 * into a reused byte buffer, and stop releases it. start must come before writeSample, and stop,
 * Dispose and the finalizer do nothing once the encoder is stopped.
 */
using System;

namespace TTSBridge
{
    internal class AMREncoder : IDisposable
    {
        private IntPtr mAMRPtr = IntPtr.Zero;
        private bool mIsStarted;
        private byte[] mEncodedBuf = new byte[32];

        public struct Packet {
            public byte[] buffer;
            public int length;
        }

        public AMREncoder() {
        }

        public void start()  {
            if (mIsStarted) {
                return;
            }
            mAMRPtr = TTSFunctions.amr_EncoderInit();
            // A zero handle leaves the encoder unstarted, so later writeSample calls throw and
            // start may be called again.
            if (mAMRPtr != IntPtr.Zero) {
                mIsStarted = true;
            }
        }

        public Packet writeSample(short[] sample)
        {
            if (mEncodedBuf.Length > 160) {
                throw new Exception("Sample size larger than 160 samples!");
            }

            if (!mIsStarted) {
                throw new Exception("Encoder not started!");
            }

            Packet packet = new Packet();
            // The packet shares mEncodedBuf, so the next call overwrites its bytes and callers
            // must use them first.
            packet.buffer = mEncodedBuf;
            packet.length = TTSFunctions.amr_EncoderWriteSample(mAMRPtr, sample, mEncodedBuf);
            return packet;
        }

        public void stop() {
            if (!mIsStarted) {
                return;
            }
            TTSFunctions.amr_EncoderDestroy(mAMRPtr);
            mAMRPtr = IntPtr.Zero;
            mIsStarted = false;
        }

        public void Dispose() {
            stop();
        }

        ~AMREncoder() {
            Dispose();
        }
    }
}
