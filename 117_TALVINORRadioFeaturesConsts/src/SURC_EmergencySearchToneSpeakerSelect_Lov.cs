/*
 * Maps the internal and external speaker choices for the emergency search tone to codes 0 and 1,
 * each key equal to its field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Emergency Search Tone Speaker Select
    /// </summary>
    [Serializable()]
    public static class SURC_EMERGENCYSEARCHTONESPEAKERSELECT_Lov
    {
        public static readonly KeyValuePair<string, int?> INTERNALSPEAKER = new KeyValuePair<string, int?>("INTERNALSPEAKER", 0);
        public static readonly KeyValuePair<string, int?> EXTERNALSPEAKER = new KeyValuePair<string, int?>("EXTERNALSPEAKER", 1);
    }
}
