using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.CompileLogic.Const
{
    public static class PolySetArray
    {
        /// <summary>
        /// These are used in [DATABASE].BL  [DATABASE].CP  [DATABASE].DT
        /// The UCLInBL, UCLInCP and UCLAliasFieldInBL array list length must be the same.
        /// The elements must be positioned in a sequence corresponding to the polySets needed by Areas, Zone, Zone Set and etc.
        /// (currently Areas, Zone, Zone Set all need the ListType)
        /// </summary>
        public static readonly string[] UCLInBL = new string[] { 
                            "DigitalCalls",
                            "AnalogCalls",
                            "CapacityPlusCalls",
                            "QuikCallIICalls",
                            "PhoneCalls",
                            "FiveToneCalls",
                            "MDCCalls"
                        };
        public static readonly string[] UCLInCP = new string[] { 
                            "DIGITAL_UCL_LIST_TYPE",
                            "UCL_TRK_T2_ID_LIST_TYPE",
                            "CAPACITY_PLUS_UCL_LIST_TYPE",
                            "QCII_UCL_LIST_TYPE",
                            "UCL_GLB_PHONE_NUMBER_LIST_TYPE",
                            "SLT_5_CALL_LIST_TYPE",
                            "ANALOG_UCL_LIST_TYPE"
                        };
        public static readonly string[] UCLAliasFieldInBL = new string[] { 
                            "DU_CALLALIAS",
                            "TIIUCLELL_CALLALIAS",
                            "CAPPLUSUCL_CALLALIAS",
                            "QU_CALLENTRYALIAS",
                            "PHNUCLELL_CALLALIAS",
                            "S5CLDLL_5TCALLA",
                            "AU_CALLALIAS"
                        };

        /// <summary>
        /// Returns the BL list type name for a shared polySet index. An index outside 0..6 throws
        /// IndexOutOfRangeException rather than returning null.
        /// </summary>
        public static string GetUCLInBL(int index)
        {
            return UCLInBL[index];
        }

        /// <summary>
        /// Returns -1 when the value is absent; comparison is ordinal and case-sensitive. The
        /// result is meant to be fed to GetUCLInCP or GetUCLAliasFieldInBL.
        /// </summary>
        public static int GetIndexOfUCLInBL(string value)
        {
            return Array.IndexOf<string>(UCLInBL, value);
        }

        public static string GetUCLInCP(int index)
        {
            return UCLInCP[index];
        }

        /// <summary>
        /// Returns -1 when the value is absent, so callers must check before indexing the other
        /// arrays.
        /// </summary>
        public static int GetIndexOfUCLInCP(string value)
        {
            return Array.IndexOf<string>(UCLInCP, value);
        }

        /// <summary>
        /// Index 5 gives "S5CLDLL_5TCALLA", matching "FiveToneCalls" in the BL array and
        /// "SLT_5_CALL_LIST_TYPE" in the CP array.
        /// </summary>
        public static string GetUCLAliasFieldInBL(int index)
        {
            return UCLAliasFieldInBL[index];
        }
    }

    /// <summary>
    /// The value 0 is paired with "ID_NONE" here, whereas the RRSP list uses another key as its
    /// default.
    /// </summary>
    [Serializable]
    public static class CP_STSRCHLSTIT_Lov //Itemized Scan/CSBK/MDC Revert Times
    {
        /// <summary>
        /// different with RRSP.SRCHLSTIT, RRSP SRCHLSTIT is "ID_10SEC", CP_STSRCHLSTIT value
        /// Represents the default value of the CP_STSRCHLSTIT_Lov: Default
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_NONE = new KeyValuePair<string, int?>("ID_NONE", 0);
    }

    /// <summary>
    /// Shares the "ID_NONE"/0 default with CP_STSRCHLSTIT_Lov. A change to one is not applied to
    /// the other.
    /// </summary>
    [Serializable]
    public static class CP_SCANPERSLISTIT_Lov //Itemized Scan/CSBK/MDC Revert Times
    {
        /// <summary>
        /// different with RRSP.SRCHLSTIT, RRSP SRCHLSTIT is "ID_OFF", CP_STSRCHLSTIT value
        /// Represents the default value of the CP_SCANPERSLISTIT_Lov: Default
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID_NONE = new KeyValuePair<string, int?>("ID_NONE", 0);
    }
}
