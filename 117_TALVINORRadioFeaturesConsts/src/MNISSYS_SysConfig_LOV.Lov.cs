/*
 * System configurations numbered 0 to 3 without gaps, with CONV at 0.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISSYS_SYS_CONFIG_Lov
    {
        public static readonly KeyValuePair<string, int?> CONV = new KeyValuePair<string, int?>("CONV", 0);
        public static readonly KeyValuePair<string, int?> CPC = new KeyValuePair<string, int?>("CPC", 1);
        public static readonly KeyValuePair<string, int?> LCP = new KeyValuePair<string, int?>("LCP", 2);
        public static readonly KeyValuePair<string, int?> EMR = new KeyValuePair<string, int?>("EMR", 3);
    }
}
