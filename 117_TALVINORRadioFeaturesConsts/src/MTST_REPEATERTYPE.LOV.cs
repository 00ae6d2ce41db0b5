namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lovs to be used for assigning Repeater tpe.
    /// </summary>
    [Serializable]
    static public class MTST_REPEATERTYPE_Lov
    {
        /// <summary>
        /// key value pair specified for configuring CPS_MTST_REPEATERTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> SINGLESITE = new KeyValuePair<string, int?>("SINGLESITE", 0);
        
        /// <summary>
        /// key value pair specified for configuring CPS_MTST_REPEATERTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> MSPEER = new KeyValuePair<string, int?>("MSPEER", 1);

        /// <summary>
        /// key value pair specified for configuring CPS_MTST_REPEATERTYPE
        /// </summary>
        public readonly static KeyValuePair<string, int?> MSCONTROLLER = new KeyValuePair<string, int?>("MSCONTROLLER", 2);
    }
}
