using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// Clear is 0, secure is 1, and letting the user choose is 2.
    /// </summary>
    [Serializable]
    public static class CommonTrkPerTalkgroupSecureClearStrapping_A9095_Lov
    {
        /// <summary>
        /// [Generated]
        ///Clear Only
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_CLEAR = new KeyValuePair<string, int?>("ID_CLEAR", 0);
        /// <summary>
        /// [Generated]
        ///Secure Only
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_SECURE = new KeyValuePair<string, int?>("ID_SECURE", 1);
        /// <summary>
        /// [Generated]
        ///Select Clear or Secure
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_SELECT = new KeyValuePair<string, int?>("ID_SELECT", 2);

    }
}
