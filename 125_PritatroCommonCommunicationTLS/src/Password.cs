/*
 * Keeps a password in a SecureString and hands it to BouncyCastle readers as a char array through
 * IPasswordFinder. Dispose releases the SecureString, after which GetPassword can no longer read
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using Org.BouncyCastle.OpenSsl;

namespace Pritatro.Common.Communication.TLS
{
    internal class Password : IPasswordFinder, IDisposable
    {
        private readonly SecureString _password;

        public Password(SecureString password)
        {
            // Copies the caller's SecureString, so the caller may dispose its own instance
            // independently of this one.
            _password = password.Copy();
        }

        public Password(string password)
        {
            _password = new SecureString();
            password.ToList().ForEach((c) => { _password.AppendChar(c); });
        }

        public Password(IEnumerable<char> password)
        {
            _password = new SecureString();
            password.ToList().ForEach((c) => { _password.AppendChar(c); });
        }

        public char[] GetPassword()
        {
            char[] passwordArray = null;
            IntPtr passwordPtr = IntPtr.Zero;
            try
            {
                // The secure content is converted to ANSI in unmanaged memory, which the finally
                // block zeroes and frees; characters outside the ANSI code page may not survive.
                // The returned char array is managed and is not cleared here.
                passwordPtr = Marshal.SecureStringToGlobalAllocAnsi(_password);
                passwordArray = Marshal.PtrToStringAnsi(passwordPtr)?.ToCharArray();
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocAnsi(passwordPtr);
            }

            return passwordArray;
        }

        public void Dispose()
        {
            _password.Dispose();
        }
    }
}
