/*
 * Defines one special entry, ID_DISABLED, with value 0, in a static field that is not readonly.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTrkWideRSSIThresholdsDesenseTimer_A7828_CustomRangeLov
    {
        #region Public Fields

        public static KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);

        #endregion Public Fields
    }
}
