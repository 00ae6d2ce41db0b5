/*
 * Defines one special entry, "Infinite", with value 0, in a static field that is not readonly.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTRKEP_EMERRTCNT_CustomRangeLov
    {
        #region Public Fields

        public static KeyValuePair<string, int?> Infinite = new KeyValuePair<string, int?>("Infinite", 0);

        #endregion Public Fields
    }
}
