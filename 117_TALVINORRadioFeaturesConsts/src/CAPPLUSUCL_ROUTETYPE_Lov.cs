/*
 * Maps three route names to the codes 0 to 2, with REGULAR at zero.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public static class CAPPLUSUCL_ROUTETYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR",  0);
        /// <summary>
        /// This OPTIONBOARD is 1 and is unrelated to ALSF_CPV_Lov.OPTIONBOARD, which is 167.
        /// </summary>
        public static readonly KeyValuePair<string, int?> OPTIONBOARD = new KeyValuePair<string, int?>("OPTIONBOARD",  1);
        public static readonly KeyValuePair<string, int?> NONIP_PERIPHERAL = new KeyValuePair<string, int?>("NONIP_PERIPHERAL",  2);
    }
}
