/*
 * Holds two indication choices, ALERTONLY as 0 and ALERTDISPLAY as 1, each keyed by its own field
 * name.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class DC_OTAPINDICATIONS_Lov
    {
        public readonly static KeyValuePair<string, int?> ALERTONLY = new KeyValuePair<string, int?>("ALERTONLY", 0);

        public readonly static KeyValuePair<string, int?> ALERTDISPLAY = new KeyValuePair<string, int?>("ALERTDISPLAY", 1);
    }
}
