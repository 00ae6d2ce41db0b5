/*
 * Lists three alert selections keyed by field name, with nullable integer values 0, 1 and 2 in
 * declaration order.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class DESS_EMALRTSEL_Lov
    {
        /// <summary>
        /// The only entry with value 0.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EMERALRONLY = new KeyValuePair<string, int?>("EMERALRONLY", 0);

        public readonly static KeyValuePair<string, int?> EMERCALRANDCALL = new KeyValuePair<string, int?>("EMERCALRANDCALL", 1);
        
        public readonly static KeyValuePair<string, int?> EMERCALRWITHVOICE = new KeyValuePair<string, int?>("EMERCALRWITHVOICE", 2);
    }
}
