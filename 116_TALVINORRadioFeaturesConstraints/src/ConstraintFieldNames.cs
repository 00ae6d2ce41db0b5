/*
 * Holds compile-time string names of codeplug fields and record sets, grouped into small static
 * classes, plus a class of numeric error codes for the ConventionalPersonality checks. Nothing
 * here runs: callers read these constants, and because C# copies a const value into every assembly
 * compiled against it, a changed value reaches callers only after they are rebuilt. Several
 * strings are declared in more than one class. Each copy is separate, so a rename must touch every
 * copy, or the classes drift apart while everything still compiles.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    // More names of fields (X_Name and X.Name name the field X) and of sets (RecordSetName and
    // ...RecSetName name the set of the class).

    public static class ADJACENT_SITES_Fld
    {
        public const string ADJACENT_REFSITE = "ADJACENT_REFSITE";
        public const string ADJACENT_SITEALIAS = "ADJACENT_SITEALIAS";
        public const string ADJACENT_SITEID = "ADJACENT_SITEID";
        /// <summary>
        /// This value keeps its mixed case. Default string equality in .NET is ordinal and
        /// case-sensitive, so an all-uppercase spelling of this name would not be equal to it.
        /// </summary>
        public const string ADJACENT_SITE_i_LinkToSLIST = "ADJACENT_SITE_i_LinkToSLIST";
    }

    /// <summary>
    /// Each member carries a _Name suffix that its value lacks, so CP_EMSYSIT_Name holds
    /// "CP_EMSYSIT". Several of these strings, such as CP_OBTRUNKMODE and CP_SCHGPSEN, are also
    /// declared in NodeName and Host.
    /// </summary>
    public static class CPNameConsts
    {
        public const string CP_EMSYSIT_Name = "CP_EMSYSIT";
        public const string CP_MLTSTPSNLTIND_Name = "CP_MLTSTPSNLTIND";
        public const string CP_OBTRUNKMODE_Name = "CP_OBTRUNKMODE";
        public const string CP_SCHGPSEN_Name = "CP_SCHGPSEN";
        public const string CP_SCNROAMLISTIT_Name = "CP_SCNROAMLISTIT";
        public const string CP_VOICECALLINT_Name = "CP_VOICECALLINT";
        public const string CP_VOICEPRIVACYEN_Name = "CP_VOICEPRIVACYEN";
    }

    /// <summary>
    /// CP_VOICEPRIVACYEN here holds the same string as CPNameConsts.CP_VOICEPRIVACYEN_Name.
    /// CP_PERSTYPE also appears in CPFields, so either class can be used wherever that name is
    /// compared.
    /// </summary>
    public static class ConPersonality
    {
        public const string CP_AESPRVCYIT = "CP_AESPRVCYIT";
        public const string CP_ENHCPRVCYIT = "CP_ENHCPRVCYIT";
        public const string CP_OTARCKR_GUI = "CP_OTARCKR_GUI";
        public const string CP_OTARMODE = "CP_OTARMODE";
        public const string CP_PERSTYPE = "CP_PERSTYPE";
        public const string CP_SFRENABLE = "CP_SFRENABLE";
        public const string CP_VOICEPRIVACYEN = "CP_VOICEPRIVACYEN";
    }

    /// <summary>
    /// DMR3SYS_FNETYPE is declared three times, here and in DMR3SYS_SITE_DEF and DMR3SystemModel,
    /// each with the same literal. Updating one copy does not update the others.
    /// </summary>
    public static class DMR3SYS
    {
        public const string DMR3SYS_FASTSTART = "DMR3SYS_FASTSTART";
        public const string DMR3SYS_FNETYPE = "DMR3SYS_FNETYPE";
        public const string DMR3SYS_NETWORKMODEL = "DMR3SYS_NETWORKMODEL";
    }

    /// <summary>
    /// SLIST_TYPE has three copies: this one, SLIST_SITES_Fld.SLIST_TYPE and
    /// SlistFields.SLIST_TYPE.
    /// </summary>
    public static class SLIST
    {
        public const string SLIST_TYPE = "SLIST_TYPE";
    }

    public static class DMR3SYS_SITE_DEF
    {
        public const string DMR3SYS_FNETYPE = "DMR3SYS_FNETYPE";
    }

    public static class SLIST_SITES_Fld
    {
        public const string SLIST_SITEID = "SLIST_SITEID";
        public const string SLIST_SITE_ALIAS = "SLIST_SITE_ALIAS";
        public const string SLIST_TYPE = "SLIST_TYPE";
    }

    public static class SecurityInfo
    {
        public const string RC_FIXEDPRIVACYKEYDECRYPTIONENABLE = "RC_FIXEDPRIVACYKEYDECRYPTIONENABLE";
        public const string RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE = "RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE";
        public const string RC_PRVCYSVCTP = "RC_PRVCYSVCTP";
    }

    public static class CPFields
    {
        public const string CP_DIGITALORANALOGBSI = "CP_DIGITALORANALOGBSI";
        public const string CP_DMR3Channels = "CP_DMR3Channels";
        public const string CP_DMR3SYSTEM = "CP_DMR3SYSTEM";
        public const string CP_PERSTYPE = "CP_PERSTYPE";
    }

    public static class CP_WVarDefVar
    {
        public const string CP_625EDMEN = "CP_625EDMEN";
        public const string CP_PTTKEYUPMODE = "CP_PTTKEYUPMODE";
    }

    public static class GeneralSettingsInfo
    {
        public const string BR_VOTINGMODE = "BR_VOTINGMODE";
    }

    public static class PersitModel
    {
        public const string CP_625EDMEN = "CP_625EDMEN";
    }

    public static class DMR3SystemModel
    {
        public const string DMR3SYS_FNETYPE = "DMR3SYS_FNETYPE";
    }

    public static class DMR3SiteSelectionItemsFields
    {
        public const string SS_SYSTEM = "SS_SYSTEM";
    }

    public static class SlistFields
    {
        public const string SLIST_TYPE = "SLIST_TYPE";
    }

    /// <summary>
    /// Both strings here are repeated in SettingsModel, CONSTCONSTANTS, and CommonConsDef under a
    /// CONSTNAME_ prefix.
    /// </summary>
    public static class CAPPLUSUCL
    {
        public const string CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        public const string CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
    }

    /// <summary>
    /// DU_CALLTYPE takes three shapes in this class set: this member, DU_CALLTYPE_Type.FIELD_NAME
    /// and DU_CALLTYPE.Name. All three hold the same string, so they compare equal wherever a
    /// caller mixes them.
    /// </summary>
    public static class CommonFieldNames
    {
        public const string DU_CALLTYPE = "DU_CALLTYPE";
    }

    public static class ConventionalPersonalityInfo
    {
        public const string GeneralSettings = "GeneralSettings";
        public const string RASKeys = "RASKeys";
        public const string Security = "Security";
    }

    public static class ContactName_SubRefields
    {
        public const string CapacityPlusCalls = "CapacityPlusCalls";
        public const string DigitalCalls = "DigitalCalls";
    }

    public static class TopLevelRefSetName
    {
        public const string Radios = "Radios";
        public const string VirtualRadioModel = "VirtualRadioModel";
    }

    public static class RadioFeatureRefSetType
    {
        public const string MDCSystems = "MDCSystems";
        public const string QuikCallIISystems = "QuikCallIISystems";
        public const string SignalingSystems = "SignalingSystems";
    }

    public static class DU_CALLTYPE_Type
    {
        public const string FIELD_NAME = "DU_CALLTYPE";
    }

    public static class DU_CALLTYPE
    {
        public const string Name = "DU_CALLTYPE";
    }

    /// <summary>
    /// This one-member class and the ones that follow it up to DBCB_BACKHAULSITETYPE put the value
    /// in Name and repeat it as the class name. The DBCB_ strings are also listed together in
    /// TALVINORCommonFieldIDs.
    /// </summary>
    public static class DBCB_BACKHAULREPEATERTYPE
    {
        public const string Name = "DBCB_BACKHAULREPEATERTYPE";
    }

    public static class CP_OBTRUNKMODE
    {
        public const string Name = "CP_OBTRUNKMODE";
    }

    public static class CP_UKPPERS
    {
        public const string Name = "CP_UKPPERS";
    }

    public static class DESS_EMGCYALRMTYPE
    {
        public const string Name = "DESS_EMGCYALRMTYPE";
    }

    public static class DBCB_BACKHAULLINKMODE
    {
        public const string Name = "DBCB_BACKHAULLINKMODE";
    }

    public static class DBCB_IPSCBHSITE
    {
        public const string Name = "DBCB_IPSCBHSITE";
    }

    public static class DESS_EMALRTSEL
    {
        public const string Name = "DESS_EMALRTSEL";
    }

    public static class DBCB_BACKHAULSITETYPE
    {
        public const string Name = "DBCB_BACKHAULSITETYPE";
    }

    public static class AdjacentSites_Const
    {
        public const string DMR3SitesRecSetName = "DMR3Sites";
    }

    /// <summary>
    /// Each of these single-member classes exposes its set name as RecordSetName. "Radios" and
    /// "VirtualRadioModel" are also held by TopLevelRefSetName and by many classes in the other
    /// name class set.
    /// </summary>
    public static class VirtualRadioModel_Constants
    {
        public const string RecordSetName = "VirtualRadioModel";
    }

    public static class Radios_Constants
    {
        public const string RecordSetName = "Radios";
    }

    public static class ScanItems_Fields
    {
        public const string RecordSetName = "ScanItems";
    }

    public static class ZoneItemsConstants
    {
        public const string RecordSetName = "ZoneItems";
    }

    public static class DMR3SiteSelection_Constants
    {
        public const string RecordSetName = "DMR3SiteSelection";
    }

    public static class DMR3SiteSelectionItems_Constants
    {
        public const string RecordSetName = "DMR3SiteSelectionItems";
    }

    public static class RecordSet_PhoneSystem
    {
        public const string RecordSetName = "PhoneSystem";
    }

    /// <summary>
    /// The class name lacks the underscore that its value has: Name is "ZP_PERSIT". The same string
    /// is also held by CONSTCONSTANTS, ZoneModel, NodeName and CommonConsDef.CONSTNAME_ZP_PERSIT.
    /// </summary>
    public static class ZPPERSITRef
    {
        public const string Name = "ZP_PERSIT";
    }

}

namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;

    /// <summary>
    /// Error codes of the ConventionalPersonality checks; each name ends in its number.
    /// </summary>
    public static class ErrorCode_DDMS
    {
        /// <summary>
        /// Each literal is cast because a const of an enum type needs a value of that type. C#
        /// accepts an explicit cast of any integer constant to an enum, whether or not the enum
        /// names that value. It rejects at compile time a value that does not fit the enum's
        /// underlying type, so these eight-digit codes need an underlying type of 32 or 64 bits.
        /// </summary>
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001201 = (CPSErrorCodes)21001201;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001202 = (CPSErrorCodes)21001202;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001501 = (CPSErrorCodes)21001501;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001502 = (CPSErrorCodes)21001502;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001503 = (CPSErrorCodes)21001503;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001505 = (CPSErrorCodes)21001505;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001601 = (CPSErrorCodes)21001601;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001602 = (CPSErrorCodes)21001602;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21001605 = (CPSErrorCodes)21001605;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21002701 = (CPSErrorCodes)21002701;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21002702 = (CPSErrorCodes)21002702;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21002703 = (CPSErrorCodes)21002703;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21002801 = (CPSErrorCodes)21002801;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21014001 = (CPSErrorCodes)21014001;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21015003 = (CPSErrorCodes)21015003;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21021002 = (CPSErrorCodes)21021002;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21030001 = (CPSErrorCodes)21030001;
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21030002 = (CPSErrorCodes)21030002;
        /// <summary>
        /// The members are listed in ascending numeric order, and each value repeats the digits at
        /// the end of its name.
        /// </summary>
        public const CPSErrorCodes ERR_CONVENTIONALPERSONALITY_21030004 = (CPSErrorCodes)21030004;
    }
}
