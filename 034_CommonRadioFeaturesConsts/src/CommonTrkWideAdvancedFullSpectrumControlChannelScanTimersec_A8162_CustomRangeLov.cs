/*
 * Defines one special entry, STR_DISABLED, in a static field that is not readonly.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTrkWideAdvancedFullSpectrumControlChannelScanTimersec_A8162_CustomRangeLov
    {
        #region Public Fields

        /// <summary>
        /// The disabled value here is 4, not the 0 used by the other disabled entries.
        /// </summary>
        public static KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 4);

        #endregion Public Fields
    }
}
