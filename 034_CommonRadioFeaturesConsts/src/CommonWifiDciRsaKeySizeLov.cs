/*
 * Lists three RSA key size choices. The key string is the size as text, and the stored value is
 * its position.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public static class CommonWifiDciRsaKeySizeLov
    {
        /// <summary>
        /// Stores 0 rather than 1024, so RSAKEYSIZE_4096 stores 2.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RSAKEYSIZE_1024 = new KeyValuePair<string, int?>("1024", 0);

        public static readonly KeyValuePair<string, int?> RSAKEYSIZE_2048 = new KeyValuePair<string, int?>("2048", 1);

        public static readonly KeyValuePair<string, int?> RSAKEYSIZE_4096 = new KeyValuePair<string, int?>("4096", 2);
    }
}
