/*
 * Holds the single named value for one setting, SELECTED with 0, as a static readonly
 * string-to-number pair.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class ACCY_PREDATARVTCHNL_Lov
    {
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
    }
}
