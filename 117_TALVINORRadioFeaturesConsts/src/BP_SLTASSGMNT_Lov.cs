/*
 * Two read-only options, SLOT1 and SLOT2, each keyed by its own field name.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
#line hidden
    [Serializable]
    public static class BP_SLTASSGMNT_Lov
    {
        #region constants
        /// <summary>
        /// Numbering starts at 1, not 0, so no field here holds 0.
        /// </summary>
        public static readonly KeyValuePair<String, int?> SLOT1 = new KeyValuePair<string, int?
#line default
            >("SLOT1", 1);
        public static readonly KeyValuePair<String, int?> SLOT2 = new KeyValuePair<string, int?
#line default
            >("SLOT2", 2);
        #endregion
    }
#line default
}
