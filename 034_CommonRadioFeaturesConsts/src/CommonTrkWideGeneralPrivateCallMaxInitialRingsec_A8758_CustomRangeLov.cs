/*
 * Defines one special entry, ID_INFINITE, with value 0, in a static field that is not readonly.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTrkWideGeneralPrivateCallMaxInitialRingsec_A8758_CustomRangeLov
    {
        #region Public Fields

        public static KeyValuePair<string, int?> ID_INFINITE = new KeyValuePair<string, int?>("ID_INFINITE", 0);

        #endregion Public Fields
    }
}
