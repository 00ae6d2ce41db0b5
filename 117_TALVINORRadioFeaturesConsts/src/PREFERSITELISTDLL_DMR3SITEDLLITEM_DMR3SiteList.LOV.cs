/*
 * Holds one entry, NONE, pairing that name as key with the nullable integer 0.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class PREFERSITELISTDLL_DMR3SITEDLLITEM_DMR3SiteList_Lov
    {
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
