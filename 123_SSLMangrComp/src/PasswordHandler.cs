/*   DESCRIPTION

    This Class file extends the IPassworfinder from Bouncy castle crypto dll

*/

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using Org.BouncyCastle.OpenSsl;

namespace SSLMangrComp
{
    internal class PasswordHandler : IPasswordFinder, IDisposable
    {
        private readonly SecureString _password;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="password"></param>
        public PasswordHandler(SecureString password)
        {
            // A copy, so disposing this handler leaves the caller's SecureString usable, and the
            // caller's later changes do not reach it.
            _password = password.Copy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="password"></param>
        public PasswordHandler(string password)
        {
            _password = new SecureString();
            password.ToList().ForEach(c => _password.AppendChar(c));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="password"></param>
        public PasswordHandler(IEnumerable<char> password)
        {
            _password = new SecureString();
            password.ToList().ForEach(c => _password.AppendChar(c));
        }

        /// <summary>
        /// Get Private key password
        /// </summary>
        /// <returns></returns>
        public char[] GetPassword()
        {
            var bstr = IntPtr.Zero;
            try
            {
                // Converted through the system ANSI code page, so characters it cannot represent
                // do not come back intact.
                bstr = Marshal.SecureStringToGlobalAllocAnsi(_password);
                return Marshal.PtrToStringAnsi(bstr)?.ToCharArray();
            }
            finally
            {
                // The unmanaged copy is zeroed and freed. The returned char array is a managed
                // copy that the caller owns.
                Marshal.ZeroFreeGlobalAllocAnsi(bstr);
            }
        }

        /// <summary>
        /// Clean secure string
        /// </summary>
        public void Dispose()
        {
            // After this, GetPassword throws ObjectDisposedException.
            _password.Dispose();
        }
    }
}
