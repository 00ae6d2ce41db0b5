/*
 * Lists two channel assignment types, numbered 0 and 1.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// Each key string equals its field name, so "ID_INTERNATIONAL" looks up to 1.
    /// </summary>
    [Serializable]
    public static class CommonTrkSysTypeIIChannelSetupChannelAssignmentType_A7652_Lov
    {
        /// <summary>
        /// [Generated]
        ///Domestic
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_DOMESTIC = new KeyValuePair<string, int?>("ID_DOMESTIC", 0);
        /// <summary>
        /// [Generated]
        ///International
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_INTERNATIONAL = new KeyValuePair<string, int?>("ID_INTERNATIONAL", 1);

    }
}
