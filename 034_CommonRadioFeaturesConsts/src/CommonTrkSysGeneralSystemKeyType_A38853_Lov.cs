/*
 * Lists two system key types, numbered 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// Each key string equals its field name, so "ID_WACNKEY" looks up to 1.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysGeneralSystemKeyType_A38853_Lov
    {
        /// <summary>
        /// [Generated]
        ///Channel Key
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_SYSTEMKEY = new KeyValuePair<string, int?>("ID_SYSTEMKEY", 0);
        /// <summary>
        /// [Generated]
        ///WACN Key
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_WACNKEY = new KeyValuePair<string, int?>("ID_WACNKEY", 1);

    }
}
