/*
 * GetIPAddressByte returns a new zero-filled 16-byte array, whatever ip value is passed.
 */
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;

namespace BL.Compile.Core.Utility
{
    internal class IPHelper
    {
        public byte[] GetIPAddressByte(long ip)
        {
            return new byte[16]; 
        }
    }
}
