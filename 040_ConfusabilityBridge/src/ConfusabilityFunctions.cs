/*
 * Routes each native confusability call to the 32-bit or 64-bit build of the same library, chosen
 * at run time by pointer size, so one managed assembly can run in either kind of process. The
 * calls share a handle: setup creates it, and every later call takes it back. Transcriptions come
 * out of getTranscription as a native buffer plus a count, feed getConfusability, and go back
 * through returnTranscription on the same handle before cleanup releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace ConfusabilityBridge {
    public class ConfusabilityFunctions {

        /// <summary>
        /// Each native entry point is imported twice under one EntryPoint name, once from the x86
        /// folder and once from the x64 folder; only the matching one is ever called, so the other
        /// library need not load.
        /// </summary>
        [DllImport("confusability\\x86\\Confusability.dll", EntryPoint = "setup", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr setup32();
        /// <summary>
        /// The x64 imports leave the calling convention at its default, since 64-bit Windows has a
        /// single convention; only the x86 imports must spell out Cdecl.
        /// </summary>
        [DllImport("confusability\\x64\\Confusability.dll", EntryPoint = "setup")]
        private static extern IntPtr setup64();

        [DllImport("confusability\\x86\\Confusability.dll", EntryPoint = "computeConfusability", CallingConvention = CallingConvention.Cdecl)]
        private static extern int computeConfusability32(IntPtr component, string confuseA, string confuseB, out ulong confusability);
        [DllImport("confusability\\x64\\Confusability.dll", EntryPoint = "computeConfusability")]
        private static extern int computeConfusability64(IntPtr component, string confuseA, string confuseB, out ulong confusability);

        [DllImport("confusability\\x86\\Confusability.dll", EntryPoint = "getTranscription", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getTranscription32(IntPtr comp, string transcribe, out IntPtr transcriptions, out uint transCount);
        [DllImport("confusability\\x64\\Confusability.dll", EntryPoint = "getTranscription")]
        private static extern int getTranscription64(IntPtr comp, string transcribe, out IntPtr transcriptions, out uint transCount);

        [DllImport("confusability\\x86\\Confusability.dll", EntryPoint = "getConfusability", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getConfusability32(IntPtr comp, IntPtr transA, uint transACount, IntPtr transB, uint transBCount, out ulong confusability);
        [DllImport("confusability\\x64\\Confusability.dll", EntryPoint = "getConfusability")]
        private static extern int getConfusability64(IntPtr comp, IntPtr transA, uint transACount, IntPtr transB, uint transBCount, out ulong confusability);

        [DllImport("confusability\\x86\\Confusability.dll", EntryPoint = "returnTranscription", CallingConvention = CallingConvention.Cdecl)]
        private static extern int returnTranscription32(IntPtr comp, IntPtr transcriptions);
        [DllImport("confusability\\x64\\Confusability.dll", EntryPoint = "returnTranscription")]
        private static extern int returnTranscription64(IntPtr comp, IntPtr transcriptions);

        [DllImport("confusability\\x86\\Confusability.dll", EntryPoint = "cleanup", CallingConvention = CallingConvention.Cdecl)]
        private static extern int cleanup32(IntPtr component);
        [DllImport("confusability\\x64\\Confusability.dll", EntryPoint = "cleanup")]
        private static extern int cleanup64(IntPtr component);

        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so a 32-bit host takes the
        /// x86 branch; the same test is repeated in every wrapper below.
        /// </summary>
        public static IntPtr setup() {
            if (IntPtr.Size == 8) {
                return setup64();
            } else {
                return setup32();
            }
        }

        /// <summary>
        /// Scores two plain strings in one call, without first obtaining transcriptions.
        /// </summary>
        public static int computeConfusability(IntPtr component, string confuseA, string confuseB, out ulong confusability) {
            if(IntPtr.Size == 8) {
                return computeConfusability64(component, confuseA, confuseB, out confusability);
            } else {
                return computeConfusability32(component, confuseA, confuseB, out confusability);
            }
        }

        /// <summary>
        /// On a zero result the out pointer refers to a native buffer of transCount entries, which
        /// Clarity caches and must later return; on any other result Clarity does not cache it.
        /// </summary>
        public static int getTranscription(IntPtr comp, string transcribe, out IntPtr transcriptions, out uint transCount) {
            if(IntPtr.Size == 8) {
                return getTranscription64(comp, transcribe, out transcriptions, out transCount);
            } else {
                return getTranscription32(comp, transcribe, out transcriptions, out transCount);
            }
        }

        /// <summary>
        /// Both transcription pointers and counts must come from getTranscription on this same
        /// handle; Clarity treats any nonzero result as failure and throws.
        /// </summary>
        public static int getConfusability(IntPtr comp, IntPtr transA, uint transACount, IntPtr transB, uint transBCount, out ulong confusability) {
            if(IntPtr.Size == 8) {
                return getConfusability64(comp, transA, transACount, transB, transBCount, out confusability);
            } else {
                return getConfusability32(comp, transA, transACount, transB, transBCount, out confusability);
            }
        }

        /// <summary>
        /// Hands a buffer from getTranscription back to the library that allocated it, so it must
        /// run before cleanup on that handle.
        /// </summary>
        public static int returnTranscription(IntPtr comp, IntPtr transcriptions) {
            if(IntPtr.Size == 8) {
                return returnTranscription64(comp, transcriptions);
            } else {
                return returnTranscription32(comp, transcriptions);
            }
        }

        /// <summary>
        /// After this call the handle is invalid; Clarity sets its copy to IntPtr.Zero so a second
        /// Dispose does not call cleanup again.
        /// </summary>
        public static int cleanup(IntPtr component) {
            if (IntPtr.Size == 8) {
                return cleanup64(component);
            } else {
                return cleanup32(component);
            }
        }
    }
}
