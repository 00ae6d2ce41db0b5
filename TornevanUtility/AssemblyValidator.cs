using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TornevanUtility
{
    /// <summary>
    /// Guards a crypto assembly: the first assembly on the stack outside it (the caller) must carry
    /// a strong name whose signature verifies and whose public key equals the guarded assembly's.
    /// An unsigned guarded assembly or caller is refused. The guarded assembly is the one whose
    /// code calls IsCallerAuthorized.
    /// </summary>
    public static class AssemblyValidator
    {
        [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
        private static extern bool StrongNameSignatureVerificationEx(string wszFilePath, bool fForceVerification, ref bool pfWasVerified);

        /// <summary>
        /// Returns true for an authorized caller; throws SecurityException otherwise, so a call from
        /// a static constructor keeps the guarded type unusable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCallerAuthorized()
        {
            Assembly self = typeof(AssemblyValidator).Assembly;
            Assembly guarded = null;
            Assembly caller = null;
            foreach (StackFrame frame in new StackTrace().GetFrames() ?? new StackFrame[0])
            {
                Assembly assembly = frame.GetMethod()?.DeclaringType?.Assembly;
                if (assembly == null || assembly == self)
                {
                    continue;
                }

                if (guarded == null)
                {
                    guarded = assembly;
                }
                else if (assembly != guarded)
                {
                    caller = assembly;
                    break;
                }
            }

            // Code of the guarded assembly itself has no outside caller to check.
            if (caller == null)
            {
                return true;
            }

            byte[] guardedKey = guarded.GetName().GetPublicKey();
            byte[] callerKey = caller.GetName().GetPublicKey();
            bool verified = false;
            if (guardedKey == null || guardedKey.Length == 0 || callerKey == null || callerKey.Length == 0
                || !guardedKey.SequenceEqual(callerKey)
                || !StrongNameSignatureVerificationEx(caller.Location, true, ref verified))
            {
                throw new SecurityException("Caller " + caller.GetName().Name + " is not authorized to use " + guarded.GetName().Name);
            }

            return true;
        }
    }
}
