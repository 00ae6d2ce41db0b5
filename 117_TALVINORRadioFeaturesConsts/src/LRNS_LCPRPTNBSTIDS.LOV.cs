namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lovs to be used in multi SW tiny config - LRNS>LCPRPTNBSTIDS options
    /// </summary>
    [Serializable]
    static public class LRNS_LCPRPTNBSTIDS_Lov
    {
        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 3);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 4);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID10 = new KeyValuePair<string, int?>("ID10", 10);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID11 = new KeyValuePair<string, int?>("ID11", 11);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID12 = new KeyValuePair<string, int?>("ID12", 12);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID13 = new KeyValuePair<string, int?>("ID13", 13);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID14 = new KeyValuePair<string, int?>("ID14", 14);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID15 = new KeyValuePair<string, int?>("ID15", 15);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID16 = new KeyValuePair<string, int?>("ID16", 16);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID17 = new KeyValuePair<string, int?>("ID17", 17);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID18 = new KeyValuePair<string, int?>("ID18", 18);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID19 = new KeyValuePair<string, int?>("ID19", 19);

        /// <summary>
        /// key value pair to be specified for configuring CPS_LRNS_LCPRPTNBSTIDS
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID20 = new KeyValuePair<string, int?>("ID20", 20);
    }
}
