/*
 * Emergency mode choices as name/number pairs numbered 0, 1 and 2 in declaration order.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3ESCB_EMERGENCY_MODE_SELECTION_Lov
    {
        public static readonly KeyValuePair<string, int?> EMERALRONLY = new KeyValuePair<string, int?>("EMERALRONLY", 0);
        public static readonly KeyValuePair<string, int?> EMERCALRANDCALL = new KeyValuePair<string, int?>("EMERCALRANDCALL", 1);
        public static readonly KeyValuePair<string, int?> EMERCALRWITHVOICE = new KeyValuePair<string, int?>("EMERCALRWITHVOICE", 2);
    }
}
