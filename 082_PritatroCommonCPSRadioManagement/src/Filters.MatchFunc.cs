/*
 * Picks the string predicate that a filter runs against one item: the item's runtime type chooses
 * which of its match methods to use, and for a few types the view name chooses between that type's
 * general match and a view-specific one. The predicate comes back as a delegate bound to that
 * item. An item of any type not listed gets null rather than a predicate.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using static Pritatro.CommonCPS.RadioManagement.UIModels.AddLPContext;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
    using ConfigurationPermission = Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationPermission;
    using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
    using IPProgramSystem = Pritatro.CommonCPS.RadioManagement.UIModels.IPProgramSystem;
    using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;
    using LanguageDetailInfo = Pritatro.CommonCPS.RadioManagement.UIModels.LanguageDetailInfo;
    using PCRSystem = Pritatro.CommonCPS.RadioManagement.UIModels.PCRSystem;
    using RadioPermission = Pritatro.CommonCPS.RadioManagement.UIModels.RadioPermission;
    using RmWidePermission = Pritatro.CommonCPS.RadioManagement.UIModels.RmWidePermission;
    using ShareableSetPermission = Pritatro.CommonCPS.RadioManagement.UIModels.ShareableSetPermission;
    using WarningRadio = Pritatro.CommonCPS.RadioManagement.UIModels.SelectWarningRadiostoScheduleJobContext.WarningRadio;

    public static partial class Filters
    {
        /// <summary>
        /// Picks the match function for the item type and, where a view searches other columns,
        /// for the view (its view model's name without "ViewModel"). Null for an unknown item.
        /// </summary>
        private static Func<string, bool> CreateMatchFunc(object obj, string viewInfo)
        {
            // Type patterns are tried from top to bottom and the first match wins, so a type that
            // derives from one already listed must go above it, or the base case will take it. A
            // null obj matches no type pattern and falls through to the default, which returns
            // null.
            switch (obj)
            {
                case BluetoothSensorFile item:
                    // The cast gives the conditional operator one delegate type for both branches.
                    // The view name is compared exactly and case-sensitively, so only
                    // "SelectBluetoothSensorFiles" picks MatchInDialog. Any other value, including
                    // null, gets Match.
                    return viewInfo == "SelectBluetoothSensorFiles" ? (Func<string, bool>)item.MatchInDialog : item.Match;
                case VoiceAnnouncement item:
                    return viewInfo == "SelectVoiceAnnouncements" ? (Func<string, bool>)item.MatchInDialog : item.Match;
                case TextToSpeech item: return item.Match;
                case JobContainer item:
                    // For example, a JobContainer shown in the "Tasks" view gets MatchInTaskView,
                    // and the same item in any other view gets Match.
                    return viewInfo == "Tasks" ? (Func<string, bool>)item.MatchInTaskView : item.Match;
                case LanguagePack item:
                    return viewInfo == "SelectPCRLanguagePack" ? (Func<string, bool>)item.SelectLanguagePackMatch : item.Match;
                // LanguagePackItems has only one predicate whatever the view, unlike LanguagePack
                // above, which switches on "SelectPCRLanguagePack".
                case LanguagePackItems item: return item.SelectLanguagePackItemsMatch;
                case Firmware item:
                    return viewInfo == "ImportPCRFirmwares" ? (Func<string, bool>)item.MatchImportPCRFirmwares : item.Match;
                case PCRRadio item:
                    // A PCRRadio has three view-specific predicates. For example, viewInfo
                    // "SaveAsConfiguration" yields MatchSN and "SelectMVO" yields MatchMVO, while
                    // a null or unlisted view falls to the default Match.
                    switch (viewInfo)
                    {
                        case "SelectMVO": return item.MatchMVO;
                        case "SelectRunningRadios": return item.MatchRuningRadio;
                        case "SaveAsConfiguration": return item.MatchSN;
                        default: return item.Match;
                    }
                // From here on, each type has a single predicate. Each return turns the instance
                // method into a delegate that keeps this item as its target, so calling it tests
                // only this item.
                case TemplateRadioPair item: return item.Match;
                case HistoricalJob item: return item.Match;
                case ImportedLanguagePack item: return item.Match;
                case OpJob item: return item.Match;
                case ReadWriteDeviceJob item: return item.Match;
                case ConfigurationPermission item: return item.Match;
                case RadioPermission item: return item.Match;
                case ShareableSetPermission item: return item.Match;
                case RmWidePermission item: return item.Match;
                case RefRelationSet item: return item.Match;
                case CpsFeatureItem item: return item.Match;
                case CpsDeviceLicenseStatus item: return item.Match;
                case DBMigrationTemplateBasicInfo item: return item.Match;
                case DeviceUiModel item: return item.Match;
                case IPProgramSystem item: return item.Match;
                case PCRManageSystemTGSAInfo item: return item.Match;
                case PCRManageSystemSACInfo item: return item.Match;
                case PCRSystem item: return item.Match;
                case PCRSystemRadioInfo item: return item.Match;
                case PCRSystemInfo item: return item.Match;
                case PreSharedKey item: return item.Match;
                case FieldPasteWarningInfo item: return item.Match;
                case SRODeviceItem item: return item.Match;
                case CompareResultViewInfo item: return item.Match;
                case RadioLicenseFeatureViewBase item: return item.Match;
                case PCRRadioLicense item: return item.Match;
                case PCRRadioLicenseRadioView item: return item.Match;
                case PCREIDDetail item: return item.Match;
                case EIDInfo item: return item.Match;
                case FeatureOptionStatus item: return item.Match;
                case BLFeatureOption item: return item.Match;
                case FillOperationWarningItem item: return item.Match;
                case Configuration item: return item.Match;
                case InvalidResultItem item: return item.Match;
                case Set item: return item.Match;
                case SpellCheckResultItem item: return item.Match;
                case WarningResultItem item: return item.Match;
                case Query item: return item.Match;
                case FilePassword item: return item.Match;
                case FeatureInfo item: return item.Match;
                case Group item: return item.Match;
                case GeneralPackage item: return item.Match;
                case SymmetricKey item: return item.Match;
                case RASKey item: return item.Match;
                case PrivacyKey item: return item.Match;
                case OTAPKey item: return item.Match;
                case LanguageDetailInfo item: return item.Match;
                case VoiceDetailInfo item: return item.Match;
                case WarningRadio item: return item.Match;
                case RadioPair item: return item.Match;
                case PCRTemplate item: return item.Match;
                case RadioOption item: return item.Match;
                // A null result means no predicate exists for this item's type.
                default: return null;
            }
        }
    }
}
