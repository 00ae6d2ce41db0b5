/*
 * Three fixed entries, each a string key equal to its field name with a nullable integer code.
 * Codes run 0, 1, 2 in declaration order from NONE to ENHANCED_PASSWORD_POLICY.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_CODEPLUGPASSWORDPOLICY_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> BASIC_PASSWORD_POLICY = new KeyValuePair<string, int?>("BASIC_PASSWORD_POLICY", 1);
        public static readonly KeyValuePair<string, int?> ENHANCED_PASSWORD_POLICY = new KeyValuePair<string, int?>("ENHANCED_PASSWORD_POLICY", 2);
    }
}
