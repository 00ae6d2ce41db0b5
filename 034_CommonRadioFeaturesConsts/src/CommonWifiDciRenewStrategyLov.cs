/*
 * Lists two renew strategy choices: "Rekey" maps to 0 and "Renew" maps to 1. Each key string
 * equals its field name.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public static class CommonWifiDciRenewStrategyLov
    {
        public static readonly KeyValuePair<string, int?> Rekey = new KeyValuePair<string, int?>("Rekey", 0);

        public static readonly KeyValuePair<string, int?> Renew = new KeyValuePair<string, int?>("Renew", 1);
    }
}
