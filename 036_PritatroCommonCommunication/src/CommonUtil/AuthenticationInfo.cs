using System;
using System.Collections.Generic;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// What a connection may authenticate the device with: the stored pre-shared keys by key Id.
    /// </summary>
    [Serializable]
    public class AuthenticationInfo
    {
        public Dictionary<string, string> PreSharedKeys { get; set; }
    }
}
