/*
 * Header compression choices, with NONE at 0 and DMR at 1.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISADV_IP_UDP_HEADER_COMPRESSION_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> DMR = new KeyValuePair<string, int?>("DMR", 1);
    }
}
