/*
 * One entry, whose field is NONE while its Key text is SELECTED, with Value 0.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3ESCB_EMERGENCY_CALL_ID_ITEM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("SELECTED", 0);
    }
}
