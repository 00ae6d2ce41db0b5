/*
 * A single entry, NONE with Value 0, for the key list.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISSYS_SYMMETRIC_KEY_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
