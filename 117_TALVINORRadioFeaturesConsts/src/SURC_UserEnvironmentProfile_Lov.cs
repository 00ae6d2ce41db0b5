/*
 * Names the user environment profiles DEFAULT, HIGHNOISE and CONTROLROOM as read-only pairs with
 * codes 0, 1 and 2 in declaration order.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// User Environment Profile
    /// </summary>
    [Serializable()]
    public static class SURC_USERENVIRONMENTPROFILE_Lov
    {
        public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
        public static readonly KeyValuePair<string, int?> HIGHNOISE = new KeyValuePair<string, int?>("HIGHNOISE", 1);
        public static readonly KeyValuePair<string, int?> CONTROLROOM = new KeyValuePair<string, int?>("CONTROLROOM", 2);
    }
}
