/*
 * Holds one entry, SELECTED, pairing that name as key with the value 0.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class MDCMSGLST_RVTPERITEM_Lov
    {
        public readonly static KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
    }
}
