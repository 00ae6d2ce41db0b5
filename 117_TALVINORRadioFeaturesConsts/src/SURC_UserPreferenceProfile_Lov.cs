/*
 * Lists seven user preference profiles as name and code pairs numbered 0 to 6 in declaration
 * order, with DEFAULT first.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// User Preference Profile
    /// </summary>
    [Serializable()]
    public static class SURC_USERPREFERENCEPROFILE_Lov
    {
        public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
        /// <summary>
        /// The ACUITY entries take codes 1 to 3 and the EQUALIZED entries 4 to 6, so within each
        /// group the letters A, B and C map to the group's base code plus 0, 1 and 2; for example,
        /// EQUALIZED_B is 4 + 1 = 5.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ACUITY_A = new KeyValuePair<string, int?>("ACUITY_A", 1);
        public static readonly KeyValuePair<string, int?> ACUITY_B = new KeyValuePair<string, int?>("ACUITY_B", 2);
        public static readonly KeyValuePair<string, int?> ACUITY_C = new KeyValuePair<string, int?>("ACUITY_C", 3);
        public static readonly KeyValuePair<string, int?> EQUALIZED_A = new KeyValuePair<string, int?>("EQUALIZED_A", 4);
        public static readonly KeyValuePair<string, int?> EQUALIZED_B = new KeyValuePair<string, int?>("EQUALIZED_B", 5);
        public static readonly KeyValuePair<string, int?> EQUALIZED_C = new KeyValuePair<string, int?>("EQUALIZED_C", 6);
    }
}
