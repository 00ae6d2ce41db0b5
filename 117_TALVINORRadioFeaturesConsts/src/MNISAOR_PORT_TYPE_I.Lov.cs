/*
 * Port types, with source at 0 and destination at 1.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISAOR_PORT_TYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> SRC = new KeyValuePair<string, int?>("SRC", 0);
        public static readonly KeyValuePair<string, int?> DST = new KeyValuePair<string, int?>("DST", 1);
    }
}
