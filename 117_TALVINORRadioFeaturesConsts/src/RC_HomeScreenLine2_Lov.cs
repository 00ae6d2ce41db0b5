/*
 * Lists what line two of the home screen can show as name and code pairs, with NONE at 0, followed
 * by the zone alias at 1 and the channel alias at 2.
 */
using System.Collections.Generic;
namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Radio Home Screen: Line 2 list
    /// </summary>
    [System.Serializable()]
    public static class RC_HOMESCREENLINE2_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> ZONE_ALIAS = new KeyValuePair<string, int?>("ZONE_ALIAS", 1);
        public static readonly KeyValuePair<string, int?> CHANNEL_ALIAS = new KeyValuePair<string, int?>("CHANNEL_ALIAS", 2);
    }
}
