/*
 * Lists four call-type codes: 1, 2, 3 and 6. Codes 4 and 5 have no entry, so the codes cannot be
 * treated as a dense range.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class TIIUCLELL_CALLTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> MDCGPCALL = new KeyValuePair<string, int?>("MDCGPCALL", 1);
        public static readonly KeyValuePair<string, int?> MDCPRIVCALL = new KeyValuePair<string, int?>("MDCPRIVCALL", 2);
        public static readonly KeyValuePair<string, int?> ANLGALLSYSCALL = new KeyValuePair<string, int?>("ANLGALLSYSCALL", 3);
        /// <summary>
        /// PHONECALL is 6 here but 198 in ALSF_CPV_Lov.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 6);
    }
}
