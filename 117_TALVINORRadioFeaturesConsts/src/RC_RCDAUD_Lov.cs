/*
 * Four fixed entries pair string keys equal to their field names with nullable integer codes 0
 * through 3 in declaration order: DISABLED 0, RXAUDIO 1, TXRXAUDIO 2 and AVAILABLEFORFUTUREUSE 3.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_RCDAUD_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> RXAUDIO = new KeyValuePair<string, int?>("RXAUDIO", 1);
        public static readonly KeyValuePair<string, int?> TXRXAUDIO = new KeyValuePair<string, int?>("TXRXAUDIO", 2);
        public static readonly KeyValuePair<string, int?> AVAILABLEFORFUTUREUSE = new KeyValuePair<string, int?>("AVAILABLEFORFUTUREUSE", 3);
    }
}
