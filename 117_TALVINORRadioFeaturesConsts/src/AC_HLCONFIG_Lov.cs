/*
 * Lists three named choices for one setting as static readonly string-to-number pairs numbered 1,
 * 2 and 3; no entry here carries 0 or null.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class AC_HLCONFIG_Lov
    {
        public static readonly KeyValuePair<string, int?> PERMEXTALRM = new KeyValuePair<string, int?>("PERMEXTALRM", 1);
        public static readonly KeyValuePair<string, int?> ALRMREARM = new KeyValuePair<string, int?>("ALRMREARM", 2);
        public static readonly KeyValuePair<string, int?> NONPERMMANREARM = new KeyValuePair<string, int?>("NONPERMMANREARM", 3);
    }
}
