/*
 * Defines two special entries as static fields that are not readonly: ID_NONE maps to 0 and
 * STR_NONE to 4095.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public sealed class CommonTrkPerAnnouncementGroupAnnouncementGroup_A7444_CustomRangeLov
    {
        #region Public Fields

        public static KeyValuePair<string, int?> ID_NONE = new KeyValuePair<string, int?>("ID_NONE", 0);
        /// <summary>
        /// The same none-style wording as ID_NONE, but it carries a different number, so lookups
        /// must use the exact key.
        /// </summary>
        public static KeyValuePair<string, int?> STR_NONE = new KeyValuePair<string, int?>("STR_NONE", 4095);

        #endregion Public Fields
    }
}
