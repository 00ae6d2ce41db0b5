/*
 * Holds one entry, NONE, pairing that name as key with the value 0.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class ATGLELH_SKMFPLITEMTYPE_Lov
    {
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
