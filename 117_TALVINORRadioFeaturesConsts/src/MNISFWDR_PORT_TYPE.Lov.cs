/*
 * Port types, with SRC at 0 and DST at 1.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISFWDR_PORT_TYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> SRC = new KeyValuePair<string, int?>("SRC", 0);
        public static readonly KeyValuePair<string, int?> DST = new KeyValuePair<string, int?>("DST", 1);
    }
}
