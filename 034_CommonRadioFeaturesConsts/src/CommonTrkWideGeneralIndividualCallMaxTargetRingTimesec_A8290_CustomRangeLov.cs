/*
 * Defines two special entries in static fields that are not readonly.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTrkWideGeneralIndividualCallMaxTargetRingTimesec_A8290_CustomRangeLov
    {
        #region Public Fields

        public static KeyValuePair<string, int?> ID_INFINITE = new KeyValuePair<string, int?>("ID_INFINITE", 0);
        /// <summary>
        /// Both names say infinite, yet ID_INFINITE holds 0 and Infinite holds 60, so lookups must
        /// use the exact key.
        /// </summary>
        public static KeyValuePair<string, int?> Infinite = new KeyValuePair<string, int?>("Infinite", 60); 

        #endregion Public Fields

    }
}
