using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The signature a radio gives over its identity (serial numbers and password status), which
    /// the client verifies before it trusts that identity.
    /// </summary>
    [Serializable]
    public class DigitalSignature
    {
        public byte[] Signature { get; set; }
    }
}
