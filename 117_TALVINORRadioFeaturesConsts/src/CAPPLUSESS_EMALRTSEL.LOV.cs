namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object to define lovs used for configuring CAPPLUSESS_EMALRTSEL
    /// </summary>
    [Serializable]
    static public class CAPPLUSESS_EMALRTSEL_Lov
    {
        /// <summary>
        /// Key value pair to be used for configuring Alarm to be auctivated when 
        /// emergency is activated.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EMERALRONLY = new KeyValuePair<string, int?>("EMERALRONLY", 0);

        /// <summary>
        /// Key value pair to be used for configuring Alarm to be auctivated when 
        /// emergency is activated.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EMERCALRANDCALL = new KeyValuePair<string, int?>("EMERCALRANDCALL", 1);
      
        /// <summary>
        /// Key value pair to be used for configuring Alarm to be auctivated when 
        /// emergency is activated.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EMERCALRWITHVOICE = new KeyValuePair<string, int?>("EMERCALRWITHVOICE", 2);
    }
}
