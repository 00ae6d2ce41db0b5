/*
 * Lists the three analog voice scrambling code choices, each key string matching its field name,
 * with codes 0, 1 and 2 in declaration order; the attribute is written fully qualified because
 * only System.Collections.Generic is imported.
 */
using System.Collections.Generic;
namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Analog Voice Scrambling Code
    /// </summary>
    [System.Serializable()]
    public static class SURC_ANALOGVOICESCRAMBLINGCODE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_3PT29KHZ = new KeyValuePair<string, int?>("STR_3PT29KHZ", 0);
        public static readonly KeyValuePair<string, int?> STR_3PT39KHZ = new KeyValuePair<string, int?>("STR_3PT39KHZ", 1);
        public static readonly KeyValuePair<string, int?> STR_3PT50KHZ = new KeyValuePair<string, int?>("STR_3PT50KHZ", 2);
    }
}
