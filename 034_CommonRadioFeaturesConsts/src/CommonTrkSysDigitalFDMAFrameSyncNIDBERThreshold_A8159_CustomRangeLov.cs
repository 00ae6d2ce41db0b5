/*
 * Defines one special entry, ID_DISABLED, with value 0, typed as a nullable decimal rather than an
 * int.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTrkSysDigitalFDMAFrameSyncNIDBERThreshold_A8159_CustomRangeLov
    {
        #region Public Fields

        /// <summary>
        /// The int literal 0 converts implicitly to decimal, so the stored value is decimal 0.
        /// </summary>
        public static KeyValuePair<string, decimal?> ID_DISABLED = new KeyValuePair<string, decimal?>("ID_DISABLED", 0);

        #endregion Public Fields
    }
}
