/*
 * Privacy types with NONE at 0, ENHPRVCY at 2 and SYMMETRIC at 3; no entry here carries 1.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISSYS_PRIVACY_TYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> ENHPRVCY = new KeyValuePair<string, int?>("ENHPRVCY", 2);
        public static readonly KeyValuePair<string, int?> SYMMETRIC = new KeyValuePair<string, int?>("SYMMETRIC", 3);
    }
}
