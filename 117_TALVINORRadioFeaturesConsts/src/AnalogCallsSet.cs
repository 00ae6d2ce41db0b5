using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the Configuration Parameters of the Analog Calls Feature
    /// </summary>
    [Serializable]
    public static class AnalogCallsSet
    {
        /// <summary>
        /// FID for the Contact Name
        /// </summary>
        public const string ContactName = "TIIUCLELL_CALLALIAS";

        /// <summary>
        /// FID for the Call Id
        /// </summary>
        public const string CallID_Hex = "TIIUCLELL_CALLID";

        /// <summary>
        /// FID for Call Type configuration parameter
        /// </summary>
        public const string TIIUCLELL_CALLTYPE = "TIIUCLELL_CALLTYPE";

        /// <summary>
        ///  FID for One Touch Call Flag configuration parameter
        /// </summary>
        public const string TIIUCLELL_ONETCHCLFLG = "TIIUCLELL_ONETCHCLFLG";
    }
}
