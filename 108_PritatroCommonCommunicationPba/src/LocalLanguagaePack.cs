/*
 * Holds a byte payload. Initialize stores a copy of the given array, so later changes to the
 * caller's array do not reach LlpValue.
 */
using System;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class LocalLanguagaePack
    {
        public byte[] LlpValue { get; set; }

        public LocalLanguagaePack()
        {
            LlpValue = null;
        }

        public void Initialize(byte[] llpData)
        {
            LlpValue = new byte[llpData.Length];
            Array.Copy(llpData, LlpValue, llpData.Length);
        }
    }
}
