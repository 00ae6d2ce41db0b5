/*
 * Checks that the assembly calling Write carries a strong name that matches the one on the
 * executing assembly. Write takes the calling and executing assemblies and passes them to
 * ValidateAssemblyIdentities, then prints the caller's full name and the result to the console.
 * The checks run in a fixed order: both assemblies must carry StrongName host evidence; then the
 * native verifier must accept the caller's file on disk; then the public key tokens must match;
 * and finally the full public keys must match.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Security.Policy;
using System.Runtime.InteropServices;

namespace SyvaTro
{
    public class TornevanAssemblyIdentityValidator
    {
        /// <summary>
        /// With fForceVerification true, the native check runs even where the machine's
        /// skip-verification list would bypass it. pfWasVerified receives whether verification
        /// actually took place.
        /// </summary>
        [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
        private static extern bool
        StrongNameSignatureVerificationEx(string wszFilePath,
        bool fForceVerification, ref bool pfWasVerified);

        public void Write(string Input_str)
        {
            // GetCallingAssembly gives the assembly of the method that called Write, so the check
            // applies to whoever invoked this public method.
            Assembly Self_Assembly = Assembly.GetCallingAssembly();

            Assembly execAssembly = Assembly.GetExecutingAssembly();

            Console.WriteLine(Self_Assembly.FullName);

            // A false result covers every failing check, so the second message also appears for a
            // signed caller whose signature or key does not match.
            if (ValidateAssemblyIdentities(execAssembly, Self_Assembly) == true)
            {
                Console.WriteLine("Caller validated successfully");

            }
            else
            {
                Console.WriteLine("Caller has no strong Name");
            }
        }

        /// <summary>
        /// Returns true only when every check passes. Because &amp;&amp; short-circuits, the native
        /// file verification runs only when both assemblies have strong-name evidence, and keys are
        /// compared only after the tokens match.
        /// </summary>
        public bool ValidateAssemblyIdentities(
                      Assembly execAssm, Assembly caller)
        {
            bool isValid = false;
            StrongName execStrongName = null;
            StrongName callerStrongName = null;
            // Check whether both assemblies are having strong names
            if (IsAssemblySigned(execAssm, out execStrongName) == true &&
                   IsAssemblySigned(caller, out callerStrongName) == true)
            {
                //check is the assemblies have been tampered after signing
                bool bStatus = false;
                if (StrongNameSignatureVerificationEx(
                  caller.Location, true, ref bStatus) &&
                         ArePublicKeyTokensEqual(execAssm, caller))
                {
                    // both public key tokens are equal. Now check if public keys are equal
                    isValid = ArePublicKeysEqual(execAssm, caller);
                }
            }

            return isValid;
        }
        // Reads the StrongName information from the Assembly
        private bool IsAssemblySigned(Assembly assm, out StrongName sn)
        {
            sn = null;
            bool isSigned = false;
            if (assm != null)
            {
                // Walks the host evidence and takes the first object whose runtime type name is
                // exactly StrongName. A null assembly, or one without that evidence, yields false
                // and leaves sn null.
                IEnumerator hostenum = assm.Evidence.GetHostEnumerator();
                while (hostenum.MoveNext())
                {
                    if (hostenum.Current.GetType().FullName ==
                               "System.Security.Policy.StrongName")
                    {
                        sn = (StrongName)hostenum.Current;
                        isSigned = true;
                        break;
                    }
                }
            }
            return isSigned;
        }
        /// <summary>
        /// Compares tokens byte by byte. Tokens of different lengths are unequal, and the loop
        /// stops at the first differing byte.
        /// </summary>
        private bool ArePublicKeyTokensEqual(Assembly execAssm, Assembly caller)
        {
            byte[] execAssmToken = execAssm.GetName().GetPublicKeyToken();
            byte[] callerToken = caller.GetName().GetPublicKeyToken();

            bool isEqual = true;
            if (execAssmToken.Length == callerToken.Length)
            {
                for (int i = 0; i < execAssmToken.Length; i++)
                {
                    if (execAssmToken[i] != callerToken[i])
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            else
            {
                isEqual = false;
            }
            return isEqual;
        }
        /// <summary>
        /// A token is only an 8-byte hash of the key, so equal tokens do not prove equal keys. This
        /// comparison of the full key bytes settles it, using the same length-then-bytes rule as
        /// the token check.
        /// </summary>
        private bool ArePublicKeysEqual(Assembly execAssm, Assembly caller)
        {
            byte[] execAssmToken = execAssm.GetName().GetPublicKey();
            byte[] callerToken = caller.GetName().GetPublicKey();

            bool isEqual = true;
            if (execAssmToken.Length == callerToken.Length)
            {
                for (int i = 0; i < execAssmToken.Length; i++)
                {
                    if (execAssmToken[i] != callerToken[i])
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            else
            {
                isEqual = false;
            }
            return isEqual;
        }
    }
}
