/*
 * Five fixed entries pair string keys equal to their field names with nullable integer codes 0
 * through 4 in declaration order, from NO_KEYPAD_CP at 0 to MOBILE_FULL_KEYPAD_CP at 4. Each code
 * is used once, so a code identifies a single entry.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_KPTY_Lov
    {
        public static readonly KeyValuePair<string, int?> NO_KEYPAD_CP = new KeyValuePair<string, int?>("NO_KEYPAD_CP", 0);
        public static readonly KeyValuePair<string, int?> MENU_KEYS_CP = new KeyValuePair<string, int?>("MENU_KEYS_CP", 1);
        public static readonly KeyValuePair<string, int?> MENU_AND_NUM_KEYS_CP = new KeyValuePair<string, int?>("MENU_AND_NUM_KEYS_CP", 2);
        public static readonly KeyValuePair<string, int?> MENU_AND_ALL_KEYS_CP = new KeyValuePair<string, int?>("MENU_AND_ALL_KEYS_CP", 3);
        public static readonly KeyValuePair<string, int?> MOBILE_FULL_KEYPAD_CP = new KeyValuePair<string, int?>("MOBILE_FULL_KEYPAD_CP", 4);
    }
}
