/*
 * Decides whether one list item passes a free-text search by testing search words against that
 * item's fields. Filter gets a predicate from CreateMatchFunc for the object and view, turns the
 * search string into required and excluded conditions, and accepts the item only when all required
 * conditions hit and no excluded one does. The Match overloads, one or more per item type, OR
 * together culture-aware, case-insensitive substring tests through the MatchString helpers, which
 * first turn numbers, dates, booleans and enums into text. A search made of a filter option,
 * KSeparator and text keeps the option on every condition, and the compare-result and spell-check
 * matchers split it back out and store the bare text in their singleton contexts.
 */
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using static Pritatro.CommonCPS.RadioManagement.UIModels.AddLPContext;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BiometricsResourceRepository = Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using RFResourceRepository;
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

    /// <summary>
    /// Filters.
    /// </summary>
    public static partial class Filters
    {
        #region external interface

        /// <summary>
        /// Key separator
        /// </summary>
        public const string KSeparator = "[$%#@**!@#^%$&]";

        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="searchString">The search string.</param>
        /// <param name="viewInfo">The view info.</param>
        /// <returns></returns>
        public static bool Filter(object obj, string searchString, string viewInfo = null)
        {
            // The predicate depends on both the object and viewInfo, so one item type can be
            // searched over different field sets. Each later condition test goes through this
            // single delegate.
            Func<string, bool> matchFunc = CreateMatchFunc(obj, viewInfo);

            // A null predicate leaves nothing to test, so the item is rejected whatever the search
            // string holds, including a blank one.
            if (matchFunc == null)
            {
                return false;
            }

            // Option-prefixed searches are tried first, and each condition they produce keeps the
            // option segment so matchers that need it can split it back out. Null comes back when
            // the string lacks the separator or does not split into exactly two non-empty
            // segments.
            SearchCondition searchCondition = CreateSearchConditionIfHasKSeparator(searchString);

            // Plain searches, and separator strings that did not split cleanly, are parsed whole
            // as ordinary conditions with no option prefix.
            if (searchCondition == null)
            {
                searchCondition = new SearchCondition(searchString);
            }

            // Required conditions are ANDed: a single condition that the predicate rejects drops
            // the item. With no required conditions this list is empty and the step lets the item
            // through.
            List<string> notMatchConditions = searchCondition.MatchConditions.Where(condition => !matchFunc.Invoke(condition)).ToList();

            // Returning here skips the exclusion pass entirely, so exclusions are only evaluated
            // for items that already met every requirement.
            if (notMatchConditions.Any())
            {
                return false;
            }

            // Any exclusion the predicate accepts rejects the item, so an item that hits every
            // required word but also hits one excluded word is filtered out.
            List<string> matchExcludeConditions = searchCondition.ExcludeConditions.Where(condition => matchFunc.Invoke(condition)).ToList();

            // True only when no exclusion matched; an item with no failed requirement and no hit
            // exclusion passes.
            return !matchExcludeConditions.Any();
        }

        #endregion

        #region FTS search
        /// <summary>
        /// BluetoothSensorFile.
        /// </summary>
        /// <param name="item">The BluetoothSensorFile.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this BluetoothSensorFile item, string condition)
        {
            // Any one field containing the condition makes the file match; the || chain stops at
            // the first hit. Non-string fields such as time and size go through the MatchString
            // overload for their type, which formats them as text first.
            return item.Name.MatchString(condition) ||
                  item.ImportTime.MatchString(condition) ||
                  item.Size.MatchString(condition) ||
                  item.ConfigurationReferences.MatchString(condition) ||
                  item.Comments.MatchString(condition);
        }

        /// <summary>
        /// BluetoothSensorFile.
        /// </summary>
        /// <param name="item">The BluetoothSensorFile.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool MatchInDialog(this BluetoothSensorFile item, string condition)
        {
            // Narrower than Match for the same type: only name, size and comments are searched, so
            // import time and configuration references cannot make the file match here.
            return item.Name.MatchString(condition) ||
                  item.Size.MatchString(condition) ||
                  item.Comments.MatchString(condition);
        }
        /// <summary>
        /// Firmware.
        /// </summary>
        /// <param name="item">The Firmware.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this Firmware item, string condition)
        {
            // Codeplug is searched with name, version, size and import time.
            // MatchImportPCRFirmwares is a second matcher for the same type that drops import time
            // and adds converted Region and RDate text.
            return item.Name.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.ImportTime.MatchString(condition) ||
                item.Codeplug.MatchString(condition);
        }

        /// <summary>
        /// HistoricalJob.
        /// </summary>
        /// <param name="job">The HistoricalJob.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this HistoricalJob job, string condition)
        {
            // Ten job fields are ORed, each passed through the MatchString overload for its own
            // type, so status and type values are compared in their text form and any single field
            // hit makes the job match.
            return job.SuperJobName.MatchString(condition) ||
                job.ExecutedDate.MatchString(condition) ||
                job.JobStatus.MatchString(condition) ||
                job.JobType.MatchString(condition) ||
                job.CreateDate.MatchString(condition) ||
                job.StartDateTime.MatchString(condition) ||
                job.EndDateTime.MatchString(condition) ||
                job.CodeplugFileName.MatchString(condition) ||
                job.SoftwareVersion.MatchString(condition) ||
                job.CodeplugVersion.MatchString(condition);
        }

        /// <summary>
        /// ImportedLanguagePack.
        /// </summary>
        /// <param name="item">The ImportedLanguagePack.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this ImportedLanguagePack item, string condition)
        {
            // LanguageFamily is always searched here, unlike LanguagePack.Match where it depends
            // on the runtime PACIdentifier.
            return item.Name.MatchString(condition) ||
                item.Locale.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.LanguageFamily.MatchString(condition) ||
                item.Size.MatchString(condition);
        }

        /// <summary>
        /// JobContainer.
        /// </summary>
        /// <param name="jbc">The JobContainer.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this JobContainer jbc, string condition)
        {
            // Counts and times are converted to text by their MatchString overloads before the
            // substring test; any one of the eight fields can make the container match.
            return jbc.ContainerName.MatchString(condition) ||
                jbc.Type.MatchString(condition) ||
                jbc.CreatedTime.MatchString(condition) ||
                jbc.StartTime.MatchString(condition) ||
                jbc.EndTime.MatchString(condition) ||
                jbc.Status.MatchString(condition) ||
                jbc.TotalCount.MatchString(condition) ||
                jbc.ItemsCompleted.MatchString(condition);
        }

        /// <summary>
        /// JobContainer In Task View.
        /// </summary>
        /// <param name="jbc">The JobContainer.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool MatchInTaskView(this JobContainer jbc, string condition)
        {
            // Task-view variant searches only the container name and status, so times and counts
            // shown elsewhere cannot make the container match here.
            return jbc.ContainerName.MatchString(condition) ||
                jbc.Status.MatchString(condition);
        }

        /// <summary>
        /// OpJob.
        /// </summary>
        /// <param name="job">The OpJob.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this OpJob job, string condition)
        {
            // UIJobStatus goes through its overload, which compares the status resource string; a
            // null status adds no match.
            return job.Name.MatchString(condition) ||
                job.UIJobStatus.MatchString(condition) ||
                job.ExecutedDate.MatchString(condition) ||
                job.Reason.MatchString(condition);
        }

        /// <summary>
        /// ReadWriteDeviceJob.
        /// </summary>
        /// <param name="job">The ReadWriteDeviceJob.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this ReadWriteDeviceJob job, string condition)
        {
            // && binds tighter than ||, so the last term reads ProductIdentifier only when it is
            // non-null; a null identifier just adds no match instead of being tested.
            return job.ModelNumber.MatchString(condition) ||
                job.SerialNumber.MatchString(condition) ||
                job.TemplateName.MatchString(condition) ||
                job.ConfigurationName.MatchString(condition) ||
                job.RadioAlias.MatchString(condition) ||
                job.UIJobStatus.MatchString(condition) ||
                job.ExecutedDate.MatchString(condition) ||
                job.Reason.MatchString(condition) ||
                job.ProductIdentifier != null && job.ProductIdentifier.MatchString(condition);
        }

        /// <summary>
        /// LanguagePack.
        /// </summary>
        /// <param name="item">The LanguagePack.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this LanguagePack item, string condition)
        {
            // Base fields are combined first; ConfigurationReferences and, conditionally,
            // LanguageFamily are ORed on afterwards, so they only matter when no base field
            // already hit.
            bool match = item.Name.MatchString(condition) ||
                item.Locale.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.ImportTime.MatchString(condition) ||
                item.Comments.MatchString(condition);

            match = match || item.ConfigurationReferences.MatchString(condition);

            // LanguageFamily joins the search only when RuntimeInfo.PACIdentifier is ASTRO_25;
            // under any other identifier a family name cannot make a pack match through this
            // field.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO_25)
            {
                match = match || item.LanguageFamily.MatchString(condition);
            }

            return match;
        }

        /// <summary>
        /// LanguagePack.
        /// </summary>
        /// <param name="item">The LanguagePack.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool SelectLanguagePackMatch(this LanguagePack item, string condition)
        {
            // Searches only name, locale, version and size, a subset of Match for the same type,
            // so comments, import time and references are ignored under this matcher.
            return item.Name.MatchString(condition) ||
                item.Locale.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.Size.MatchString(condition);
        }

        /// <summary>
        /// LanguagePackItems.
        /// </summary>
        /// <param name="item">The LanguagePackItems.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool SelectLanguagePackItemsMatch(this LanguagePackItems item, string condition)
        {
            // Id is searched alongside name, version and size; each goes through the MatchString
            // overload for its type.
            return item.Name.MatchString(condition) ||
                item.Id.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.Size.MatchString(condition);
        }

        /// <summary>
        /// VoiceAnnouncement.
        /// </summary>
        /// <param name="item">The VoiceAnnouncement.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this VoiceAnnouncement item, string condition)
        {
            // Same five fields as the BluetoothSensorFile matcher: name, import time, size,
            // configuration references and comments.
            return item.Name.MatchString(condition) ||
                item.ImportTime.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.ConfigurationReferences.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// VoiceAnnouncement.
        /// </summary>
        /// <param name="item">The VoiceAnnouncement.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool MatchInDialog(this VoiceAnnouncement item, string condition)
        {
            // Dialog variant keeps only name, size and comments, so import time and configuration
            // references cannot make the announcement match here.
            return item.Name.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// ConfigurationPermission.
        /// </summary>
        /// <param name="item">The ConfigurationPermission.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this ConfigurationPermission item, string condition)
        {
            // A null or blank configuration name never matches in MatchString, so for such rows
            // only Role and the permission text can produce a hit.
            string configurationName = item.ConfigurationName ?? string.Empty;

            // Permission is tested as the UI resource text from PermissionConverter rather than
            // its raw value, so the search follows that converted text.
            return item.Role.MatchString(condition) ||
                configurationName.MatchString(condition) ||
                PermissionConverter.ConvertAccessControlObjectPermissionPermissionToUiResource(item.Permission).MatchString(condition);
        }

        /// <summary>
        /// RadioPermission.
        /// </summary>
        /// <param name="item">The RadioPermission.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this RadioPermission item, string condition)
        {
            // Entity and serial number are searched directly; the permission is again converted to
            // its UI resource text before the substring test.
            return item.Entity.MatchString(condition) ||
                item.SerialNumber.MatchString(condition) ||
                PermissionConverter.ConvertAccessControlObjectPermissionPermissionToUiResource(item.Permission).MatchString(condition);
        }

        /// <summary>
        /// ShareableSetPermission.
        /// </summary>
        /// <param name="item">The ShareableSetPermission.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this ShareableSetPermission item, string condition)
        {
            // Shareable-set permissions use a different converter from configuration and radio
            // permissions, so the permission text searched here comes from
            // ConvertShareableSetPermissionPermissionToUiResource.
            return item.Role.MatchString(condition) ||
                item.SetName.MatchString(condition) ||
                item.SetCategory.MatchString(condition) ||
                PermissionConverter.ConvertShareableSetPermissionPermissionToUiResource(item.Permission).MatchString(condition);
        }

        /// <summary>
        /// RmWidePermission.
        /// </summary>
        /// <param name="item">The RmWidePermission.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this RmWidePermission item, string condition)
        {
            // Both Resource and Permission are converted to UI resource text through their own
            // converters before matching; Entity is tested as stored.
            return item.Entity.MatchString(condition) ||
                PermissionConverter.ConvertRmWidePermissionResourceToUiResource(item.Resource).MatchString(condition) ||
                PermissionConverter.ConvertRmWidePermissionPermissionToUiResource(item.Permission).MatchString(condition);
        }

        /// <summary>
        /// RefRelationSet.
        /// </summary>
        /// <param name="item">The RefRelationSet.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this RefRelationSet item, string condition)
        {
            // Matches on the selected set's alias name or the referring field's UI path; either
            // one containing the condition is enough.
            return item.SelectedSetAliasName.MatchString(condition) ||
                item.ReferFieldUIPath.MatchString(condition);
        }

        /// <summary>
        /// EnabledCpsFeature.
        /// </summary>
        /// <param name="item">The EnabledCpsFeature.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this CpsFeatureItem item, string condition)
        {
            // A null or empty display name is rejected before MatchString is called, so features
            // without a display name are never found.
            return !string.IsNullOrEmpty(item.FeatureDisplayName) && item.FeatureDisplayName.MatchString(condition);
        }

        /// <summary>
        /// View CPS and Device License Status.
        /// </summary>
        /// <param name="item">The license status view item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this CpsDeviceLicenseStatus item, string condition)
        {
            // Checks run in order and return on the first hit; a null or empty field is skipped
            // rather than tested.
            if (!string.IsNullOrEmpty(item.SerialNumber) && item.SerialNumber.MatchString(condition))
            {
                return true;
            }

            // Feature name is only reached when the serial number did not match.
            if (!string.IsNullOrEmpty(item.FeatureName) && item.FeatureName.MatchString(condition))
            {
                return true;
            }

            // Status is the last field tried; when none of the three hits, the item is rejected.
            if (!string.IsNullOrEmpty(item.Status) && item.Status.MatchString(condition))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Migration templates are found by TemplateName alone; a null or blank name never matches.
        /// </summary>
        private static bool Match(this DBMigrationTemplateBasicInfo templateBasicInfo, string condition)
        {
            return (templateBasicInfo.TemplateName.MatchString(condition));
        }

        /// <summary>
        /// Match device
        /// </summary>
        /// <param name="item">The DeviceUiModel.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this DeviceUiModel item, string condition)
        {
            // Serial number, model number, TanapaNumber and IP address are tried in that order;
            // empty fields are skipped and the first hit returns true.
            if (!string.IsNullOrEmpty(item.SerialNumber) && item.SerialNumber.MatchString(condition))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(item.ModelNumber) && item.ModelNumber.MatchString(condition))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(item.TanapaNumber) && item.TanapaNumber.MatchString(condition))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(item.IpAddress) && item.IpAddress.MatchString(condition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IP program System UI Model.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if the specified item match condition; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(this IPProgramSystem item, string condition)
        {
            // Alias is tested first and returns immediately on a hit, so later checks run only for
            // non-matching aliases.
            if (item.Alias.MatchString(condition))
            {
                return true;
            }

            // SystemType is nullable: when absent the type cannot match, when set its resource
            // string is tested rather than the enum name.
            if (item.SystemType != null && item.SystemType.Value.ToResourceString().MatchString(condition))
            {
                return true;
            }

            // Fields with an applicability flag go through MatchSpecialProperty, so an
            // inapplicable host is searched by the Not_Applicable resource text instead of its
            // stored value.
            if (MatchSpecialProperty(item.CMSSHostNameOrAddress, item.IsCMSSHostNameOrAddressApplicable, condition))
            {
                return true;
            }

            if (MatchSpecialProperty(item.MasterHostNameOrAddress, item.IsMasterHostNameOrAddressApplicable, condition))
            {
                return true;
            }

            // Port and NetworkID are turned into text with ToString before the applicability
            // check, and that text is only tested when the matching flag is set.
            if (MatchSpecialProperty(item.Port.ToString(), item.IsPortApplicable, condition))
            {
                return true;
            }

            if (MatchSpecialProperty(item.NetworkID.ToString(), item.IsNetworkIDApplicable, condition))
            {
                return true;
            }

            // The authentication key follows the same rule: its value is searched only when
            // IsAuthenticationKeyApplicable is true.
            if (MatchSpecialProperty(item.AuthenticationKey, item.IsAuthenticationKeyApplicable, condition))
            {
                return true;
            }

            // ReferenceCount goes through the MatchString overload for its type, which formats it
            // as text.
            if (item.ReferenceCount.MatchString(condition))
            {
                return true;
            }

            // Comments are the final field; reaching the end without a hit rejects the system.
            if (item.Comments.MatchString(condition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method handles filter for the properties have special value.
        /// </summary>
        /// <param name="property">the property.value</param>
        /// <param name="propertyValid">whether it is valid</param>
        /// <param name="condition">the filter condition.</param>
        /// <returns>if match the condition</returns>
        private static bool MatchSpecialProperty(string property, bool propertyValid, string condition)
        {
            // When the property applies, its own value is tested, and a null or blank value then
            // never matches.
            if (propertyValid)
            {
                return property.MatchString(condition);
            }
            else
            {
                // When the property does not apply, its value is ignored and the Not_Applicable
                // resource text is tested instead, so searching for part of that text finds every
                // row where the property is inapplicable.
                return BiometricsResourceRepository.Resources.Not_Applicable.MatchString(condition);
            }
        }

        /// <summary>
        /// Match PCRManageSystemTGSAInfo UI Model.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if the specified PCRManageSystemTGSAInfo match condition; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(this PCRManageSystemTGSAInfo item, string condition)
        {
            // Queue priority is tested through MatchTGSAQueuePrioritySpecial, so the two end
            // values are searched by label text rather than digits.
            return item.TalkGroupID.MatchString(condition) ||
                MatchTGSAQueuePrioritySpecial(item.QueuePriority, condition) ||
                item.Comments.MatchString(condition);
        }
        //R02.20.00 search the special value of tgsa queue priority
        private static bool MatchTGSAQueuePrioritySpecial(int priority, string condition)
        {
            // Priorities 1 and 10 are compared by their RFResources label text, so "1" finds
            // priority 1 only if that label contains it. Any other priority is compared as digits:
            // priority 5 becomes "5" in the current culture.
            if (priority == 1)
            {
                return RFResources.PCRQueuePriority1.MatchString(condition);
            }
            else if (priority == 10)
            {
                return RFResources.PCRQueuePriority10.MatchString(condition);
            }
            else
            {
                return priority.ToString(CultureInfo.CurrentCulture).MatchString(condition);
            }

        }

        /// <summary>
        /// Match PCRManageSystemSACInfo UI Model.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if the specified PCRManageSystemSACInfo match condition; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(this PCRManageSystemSACInfo item, string condition)
        {
            // Seven SAC fields are ORed; queue priority and user domain ID go through their own
            // helpers so the integers are searched as text or labels.
            return item.DeviceType.MatchString(condition) ||
                item.SerialNumber.MatchString(condition) ||
                item.PhysicalSerialNumber.MatchString(condition) ||
                item.DeviceID.MatchString(condition) ||
                MatchSACQueuePrioritySpecial(item.QueuePriority, condition) ||
                item.Comments.MatchString(condition) ||
                MatchSACDomainIDSpecial(item.UserDomainID, condition);
        }

        //R02.20.00 search the special value of sac queue priority
        private static bool MatchSACQueuePrioritySpecial(int priority, string condition)
        {
            // Same mapping as the TGSA helper: 1 and 10 use the RFResources labels, any other
            // value its current-culture digits.
            if (priority == 1)
            {
                return RFResources.PCRQueuePriority1.MatchString(condition);
            }
            else if (priority == 10)
            {
                return RFResources.PCRQueuePriority10.MatchString(condition);
            }
            else
            {
                return priority.ToString(CultureInfo.CurrentCulture).MatchString(condition);
            }
        }

        //R02.20.00 search the special value of sacdomainid
        private static bool MatchSACDomainIDSpecial(int domainID, string condition)
        {
            // The domain ID is formatted as current-culture digits, so 42 matches "4", "2" or
            // "42".
            return domainID.ToString(CultureInfo.CurrentCulture).MatchString(condition);
        }

        /// <summary>
        /// Match PCRSystem UI Model.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if the specified PCRSystem match condition; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(this PCRSystem item, string condition)
        {
            // Twelve fields are ORed; SubSystemType is nullable and, when set, is searched as its
            // resource string, so a missing subtype just adds no match.
            if (item.DeviceID.MatchString(condition) ||
                item.SystemName.MatchString(condition) ||
                item.RadioAlias.MatchString(condition) ||
                item.Comments.MatchString(condition) ||
                item.SerialNumber.MatchString(condition) ||
                item.SiteId.MatchString(condition) ||
                item.SystemId.MatchString(condition) ||
                item.DMR3AuthenticationKey.MatchString(condition) ||
                item.ConfigurationName.MatchString(condition) ||
                item.SystemType.MatchString(condition) ||
                (item.SubSystemType != null && item.SubSystemType.Value.ToResourceString().MatchString(condition)) ||
                item.RedundancyGroupId.MatchString(condition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Match PCRSystem Radio Info UI Model.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if the specified PCRSystemRadioInfo match condition; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(this PCRSystemRadioInfo item, string condition)
        {
            // Same field set as the PCRSystem matcher except that SystemName is not searched.
            if (item.DeviceID.MatchString(condition) ||
                item.RadioAlias.MatchString(condition) ||
                item.Comments.MatchString(condition) ||
                item.SerialNumber.MatchString(condition) ||
                item.SiteId.MatchString(condition) ||
                item.SystemId.MatchString(condition) ||
                item.DMR3AuthenticationKey.MatchString(condition) ||
                item.ConfigurationName.MatchString(condition) ||
                item.SystemType.MatchString(condition) ||
                (item.SubSystemType != null && item.SubSystemType.Value.ToResourceString().MatchString(condition)) ||
                item.RedundancyGroupId.MatchString(condition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Match PCRSystem Info UI Model.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if the specified PCRSystemInfo match condition; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(this PCRSystemInfo item, string condition)
        {
            // Same as the PCRSystem matcher but with DMR3SystemAlias in place of SystemName.
            if (item.DeviceID.MatchString(condition) ||
                item.DMR3SystemAlias.MatchString(condition) ||
                item.RadioAlias.MatchString(condition) ||
                item.Comments.MatchString(condition) ||
                item.SerialNumber.MatchString(condition) ||
                item.SiteId.MatchString(condition) ||
                item.SystemId.MatchString(condition) ||
                item.DMR3AuthenticationKey.MatchString(condition) ||
                item.ConfigurationName.MatchString(condition) ||
                item.SystemType.MatchString(condition) ||
                (item.SubSystemType != null && item.SubSystemType.Value.ToResourceString().MatchString(condition)) ||
                item.RedundancyGroupId.MatchString(condition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// PreSharedKey.
        /// </summary>
        /// <param name="item">The PreSharedKey.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this PreSharedKey item, string condition)
        {
            // KeyValue is searched along with alias, comments and the three reference counts,
            // which are formatted by their MatchString overloads.
            return item.Alias.MatchString(condition) ||
                item.KeyValue.MatchString(condition) ||
                item.ReferenceCount.MatchString(condition) ||
                item.ConfigReferenceCount.MatchString(condition) ||
                item.TemplateReferenceCount.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// TextToSpeech.
        /// </summary>
        /// <param name="item">The TextToSpeech.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this TextToSpeech item, string condition)
        {
            // The name is first passed through Utility.GenerateTTSGUIName and the result is
            // tested, so the stored Name is not searched directly.
            return Utility.GenerateTTSGUIName(item.Name).MatchString(condition) ||
                item.ImportTime.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.ConfigurationReferences.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// TextToSpeech.
        /// </summary>
        /// <param name="item">The TextToSpeech.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool MatchInDialog(this TextToSpeech item, string condition)
        {
            // Dialog variant: converted name, size and comments only; import time and
            // configuration references are left out.
            return Utility.GenerateTTSGUIName(item.Name).MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// FieldPasteWarningInfo.
        /// </summary>
        /// <param name="templateRadioPair">The FieldPasteWarningInfo.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this FieldPasteWarningInfo templateRadioPair, string condition)
        {
            // A warning matches on its field name or its reason text.
            return templateRadioPair.FieldName.MatchString(condition) || templateRadioPair.Reason.MatchString(condition);
        }

        /// <summary>
        /// SRODeviceItem.
        /// </summary>
        /// <param name="item">The SRODeviceItem.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this SRODeviceItem item, string condition)
        {
            // ConnectionMode is converted to text by ConnectionModeToStringConverter before the
            // substring test; serial number and IP address are tested as stored.
            return item.SerialNumber.MatchString(condition) ||
                item.IPAddress.MatchString(condition) ||
                ConnectionModeToStringConverter.ConvertConnectionModeToString(item.ConnectionMode).MatchString(condition);
        }

        /// <summary>
        /// CompareResultViewInfo.
        /// </summary>
        /// <param name="item">The CompareResultViewInfo.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this CompareResultViewInfo item, string condition)
        {
            // The condition is expected as option, KSeparator, text, as built by
            // CreateSearchConditionIfHasKSeparator. RemoveEmptyEntries drops empty segments, so an
            // option followed by nothing splits into one segment.
            string[] searchConditions = condition.Split(new string[] { KSeparator }, StringSplitOptions.RemoveEmptyEntries);
            string searchText = string.Empty;
            if (searchConditions != null && searchConditions.Length > 0)
            {
                // Only an exact two-segment split supplies search text; with one segment
                // searchText stays empty.
                if (searchConditions.Length == 2)
                {
                    searchText = searchConditions[1];
                }

                // The first segment must be a CompareResultsFilterOption member name; Enum.Parse
                // throws for anything else, including a plain search string that carries no option
                // prefix.
                CompareResultsFilterOption searchOption = (CompareResultsFilterOption)Enum.Parse(typeof(CompareResultsFilterOption), searchConditions[0]);
                // The bare search text is written to the CompareResultSummariesContext singleton
                // on every call, so that context ends up holding the text from the most recently
                // tested condition.
                CompareResultSummariesContext.GetInstance().SearchText = searchText;
                switch (searchOption)
                {
                    // All applies no structural test; the row is judged only by its text fields.
                    case CompareResultsFilterOption.All:
                        return IsMatchString(item, searchText);
                    case CompareResultsFilterOption.Differences:
                        // Differences needs both sides present and differing values; rows present
                        // on one side only fall through to false.
                        if (item.Source != null && item.Target != null && item.SourceValue != item.TargetValue)
                        {
                            return IsMatchString(item, searchText);
                        }

                        break;
                    case CompareResultsFilterOption.OnlyInSourceOrTarget:
                        // OnlyInSourceOrTarget needs exactly one side present; rows with both or
                        // neither side are rejected.
                        if ((item.Source == null && item.Target != null) ||
                            (item.Source != null && item.Target == null))
                        {
                            // One-sided rows carrying the MVO default marker are excluded here,
                            // since the MvoDefaultValueAssigned option covers them.
                            if (!IsMVODefaultValue(item))
                            {
                                return IsMatchString(item, searchText);
                            }
                        }

                        break;
                    case CompareResultsFilterOption.MvoDefaultValueAssigned:
                        // MvoDefaultValueAssigned keeps only rows where either side carries the
                        // marker, regardless of whether the other side exists.
                        if (IsMVODefaultValue(item))
                        {
                            return IsMatchString(item, searchText);
                        }

                        break;
                    // Any other option value falls through to the final false.
                    default:
                        break;
                }
            }

            // Reached when the option branch rejected the row or the split produced no segments.
            return false;
        }

        private static bool IsMVODefaultValue(CompareResultViewInfo item)
        {
            // A side counts as MVO default when its Value equals the
            // RMC_Tooltip_MVOdefaultvalueAssigned resource text in full, not merely containing it;
            // a null side is skipped.
            if ((null != item.Source
                && item.Source.Value == BiometricsResourceRepository.Resources.RMC_Tooltip_MVOdefaultvalueAssigned) ||
                (null != item.Target
                && item.Target.Value == BiometricsResourceRepository.Resources.RMC_Tooltip_MVOdefaultvalueAssigned))
            {
                return true;
            }
            return false;
        }

        private static bool IsMatchString(CompareResultViewInfo item, string searchText)
        {
            // Four text columns are ORed, each guarded for null before MatchString is called; any
            // one containing the search text accepts the row.
            return (item.PathForGui != null && item.PathForGui.MatchString(searchText)) ||
                  (item.FieldName != null && item.FieldName.MatchString(searchText)) ||
                  (item.SourceValue != null && item.SourceValue.MatchString(searchText)) ||
                  (item.TargetValue != null && item.TargetValue.MatchString(searchText));
        }

        /// <summary>
        /// RadioLicenseFeatureViewBase.
        /// </summary>
        /// <param name="radioLicenseFeatureView">The RadioLicenseFeatureViewBase.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this RadioLicenseFeatureViewBase radioLicenseFeatureView, string condition)
        {
            // Whatever the value of CapacityMaxLicense, the feature matches on FeatureName or
            // RadioCount.
            return radioLicenseFeatureView.CapacityMaxLicense
                ? radioLicenseFeatureView.FeatureName.MatchString(condition) ||
                  radioLicenseFeatureView.RadioCount.MatchString(condition)
                : radioLicenseFeatureView.FeatureName.MatchString(condition) ||
                  radioLicenseFeatureView.RadioCount.MatchString(condition);
        }

        /// <summary>
        /// PCRRadioLicense.
        /// </summary>
        /// <param name="radioLicense">The PCRRadioLicense.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this PCRRadioLicense radioLicense, string condition)
        {
            // With CapacityMaxLicense set, SystemName and Quantity are searched and ModelNumber is
            // not; otherwise ModelNumber is searched instead. Region counts only when non-null and
            // not the enum's default value, so that value is never searchable.
            return radioLicense.CapacityMaxLicense
                ? radioLicense.SerialNumber.MatchString(condition) ||
                  radioLicense.RadioAlias.MatchString(condition) ||
                  radioLicense.FeatureName.MatchString(condition) ||
                  radioLicense.FeatureStatus.MatchString(condition) ||
                  (radioLicense.Region != null && radioLicense.Region != default(RegionName) &&
                  radioLicense.Region.Value.MatchString(condition)) ||
                  radioLicense.SystemName.MatchString(condition) ||
                  radioLicense.Quantity.MatchString(condition) ||
                  radioLicense.Comments.MatchString(condition)
                : radioLicense.SerialNumber.MatchString(condition) ||
                  radioLicense.RadioAlias.MatchString(condition) ||
                  radioLicense.ModelNumber.MatchString(condition) ||
                  radioLicense.FeatureName.MatchString(condition) ||
                  radioLicense.FeatureStatus.MatchString(condition) ||
                  radioLicense.Comments.MatchString(condition) ||
                  (radioLicense.Region != null && radioLicense.Region != default(RegionName) &&
                  radioLicense.Region.Value.MatchString(condition));
        }

        /// <summary>
        /// PCRRadioLicenseRadioView.
        /// </summary>
        /// <param name="radioLicenseRadio">The RadioLicenseRadioViewBase.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this PCRRadioLicenseRadioView radioLicenseRadio, string condition)
        {
            // The CapacityMaxLicense branch searches serial number, alias and feature count only;
            // the other branch also covers ModelNumber and a non-default Region.
            return radioLicenseRadio.CapacityMaxLicense
                ? radioLicenseRadio.SerialNumber.MatchString(condition) ||
                  radioLicenseRadio.RadioAlias.MatchString(condition) ||
                  radioLicenseRadio.FeatureCount.MatchString(condition)
                : radioLicenseRadio.SerialNumber.MatchString(condition) ||
                  radioLicenseRadio.RadioAlias.MatchString(condition) ||
                  radioLicenseRadio.ModelNumber.MatchString(condition) ||
                  (radioLicenseRadio.Region != null && radioLicenseRadio.Region != default(RegionName) &&
                  radioLicenseRadio.Region.Value.MatchString(condition)) ||
                  radioLicenseRadio.FeatureCount.MatchString(condition);
        }

        /// <summary>
        /// PCREIDDetail.
        /// </summary>
        /// <param name="eidDetail">The PCREIDDetail.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this PCREIDDetail eidDetail, string condition)
        {
            // The CapacityMaxLicense branch adds RegistrationQuantity and leaves out Region; the
            // other branch drops RegistrationQuantity and searches a non-default Region.
            return eidDetail.CapacityMaxLicense
                ? eidDetail.EntitlementID.MatchString(condition) ||
                  eidDetail.FeatureDisplayName.MatchString(condition) ||
                  eidDetail.AvailableCount.MatchString(condition) ||
                  eidDetail.RegistrationQuantity.MatchString(condition) ||
                  eidDetail.PurchasedCount.MatchString(condition)
                : eidDetail.EntitlementID.MatchString(condition) ||
                  eidDetail.FeatureDisplayName.MatchString(condition) ||
                  eidDetail.AvailableCount.MatchString(condition) ||
                  eidDetail.PurchasedCount.MatchString(condition) ||
                  (eidDetail.Region != null && eidDetail.Region != default(RegionName) &&
                  eidDetail.Region.Value.MatchString(condition));
        }

        /// <summary>
        /// EIDInfo.
        /// </summary>
        /// <param name="eidInfo">The EIDInfo.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this EIDInfo eidInfo, string condition)
        {
            // Region is tested only when set and not the enum default, through the RegionName
            // overload that compares its resource string.
            return eidInfo.Entitlement.MatchString(condition) ||
                eidInfo.FeatureName.MatchString(condition) ||
                eidInfo.QtyPurchased.MatchString(condition) ||
                eidInfo.Available.MatchString(condition) ||
                eidInfo.RadioCountUpdates.MatchString(condition) ||
                (eidInfo.Region != null && eidInfo.Region != default(RegionName) &&
                 eidInfo.Region.Value.MatchString(condition));
        }

        /// <summary>
        /// FeatureOptionStatus.
        /// </summary>
        /// <param name="featureStatus">The FeatureOptionStatus.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this FeatureOptionStatus featureStatus, string condition)
        {
            // A feature matches on its name or its status text.
            return featureStatus.FeatureName.MatchString(condition) ||
                featureStatus.FeatureStatus.MatchString(condition);
        }

        private static bool Match(this BLFeatureOption featureOption, string condition)
        {
            // The status is run through ExtendedFeatureStatusConverter with the current culture
            // and turned into a string, so the search follows the converter's text rather than the
            // raw status value.
            string FeatureStatus = (new ExtendedFeatureStatusConverter()).Convert(featureOption.FeatureStatus, null, null, CultureInfo.CurrentCulture).ToString();
            return featureOption.FeatureName.MatchString(condition) ||
                  FeatureStatus.MatchString(condition);
        }

        /// <summary>
        /// General warning.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this FillOperationWarningItem item, string condition)
        {
            // A fill warning matches on its GUI path or its message.
            return item.GUIPath.MatchString(condition) ||
                item.Message.MatchString(condition);
        }

        /// <summary>
        /// Configuration.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this Configuration item, string condition)
        {
            // ProductFamily is searched as its resource string; the other five fields go through
            // their own MatchString overloads.
            return item.Name.MatchString(condition) ||
                item.LastModifiedDate.MatchString(condition) ||
                item.Comments.MatchString(condition) ||
                item.ProductFamily.ToResourceString().MatchString(condition) ||
                item.RadioCount.MatchString(condition) ||
                item.OriginalRadioSN.MatchString(condition);
        }

        /// <summary>
        /// InvalidResultItem.
        /// </summary>
        /// <param name="item">The InvalidResultItem.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this InvalidResultItem item, string condition)
        {
            // An invalid result matches on its path, description or error code.
            return (item.Path.MatchString(condition) ||
                item.Description.MatchString(condition) ||
                item.ErrorCode.MatchString(condition));
        }

        /// <summary>
        /// Set.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this Set item, string condition)
        {
            // A set matches on name, comments or date, with the date formatted by the overload for
            // its type.
            return item.Name.MatchString(condition) ||
                   item.Comments.MatchString(condition) ||
                   item.Date.MatchString(condition);
        }

        /// <summary>
        /// SpellCheckResultItem.
        /// </summary>
        /// <param name="item">The SpellCheckResultItem.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this SpellCheckResultItem item, string condition)
        {
            // Uses the same option-plus-text condition as the compare-result matcher: option name,
            // KSeparator, then the text.
            string[] searchConditions = condition.Split(new string[] { KSeparator }, StringSplitOptions.RemoveEmptyEntries);
            string searchText = string.Empty;
            if (searchConditions != null && searchConditions.Length > 0)
            {
                // Only an exact two-segment split supplies search text; a lone option leaves
                // searchText empty.
                if (searchConditions.Length == 2)
                {
                    searchText = searchConditions[1];
                }

                // The first segment must name a SpellCheckResultsFilterOption member, or
                // Enum.Parse throws.
                SpellCheckResultsFilterOption searchOption = (SpellCheckResultsFilterOption)Enum.Parse(typeof(SpellCheckResultsFilterOption), searchConditions[0]);
                // The bare text is stored on the SpellCheckSummariesContext singleton on every
                // call, overwriting the previous value.
                SpellCheckSummariesContext.GetInstance().SearchText = searchText;
                // OutOfSpecification keeps only Fail results, WithinSpecification only Pass
                // results, and All keeps every result; rows outside the option are rejected before
                // any text test.
                if (((searchOption == SpellCheckResultsFilterOption.OutOfSpecification) && (item.CheckResult == ResultType.Fail)) ||
                    ((searchOption == SpellCheckResultsFilterOption.WithinSpecification) && (item.CheckResult == ResultType.Pass)) ||
                    (searchOption == SpellCheckResultsFilterOption.All))
                {
                    // Rows the option kept are then tested on four fields against the bare text,
                    // never against the full prefixed condition.
                    if (item.SerialNumber.MatchString(searchText) ||
                        item.Path.MatchString(searchText) ||
                        item.Configuration.MatchString(searchText) ||
                        item.Description.MatchString(searchText))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// WarningResultItem.
        /// </summary>
        /// <param name="item">The WarningResultItem.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this WarningResultItem item, string condition)
        {
            // MessageType is searched as its ToString text rather than a resource string, unlike
            // the other enum-backed fields in these matchers.
            return (item.Path.MatchString(condition) ||
                item.Description.MatchString(condition) ||
                item.ErrorCode.MatchString(condition) ||
                item.MessageType.ToString().MatchString(condition));
        }

        /// <summary>
        /// Query.
        /// </summary>
        /// <param name="query">The Query.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match.</returns>
        private static bool Match(this Query query, string condition)
        {
            // QueryType is searched as its resource string; the date is formatted by the overload
            // for its type.
            return query.Name.MatchString(condition) ||
                query.GroupName.MatchString(condition) ||
                query.QueryType.ToResourceString().MatchString(condition) ||
                query.DateTime.MatchString(condition) ||
                query.Comments.MatchString(condition);
        }
        #endregion

        #region helper method

        /// <summary>
        /// CreateSearchConditionIfHasKSeparator
        /// </summary>
        /// <param name="searchString">The searchString.</param>
        /// <returns>match condition</returns>
        private static SearchCondition CreateSearchConditionIfHasKSeparator(string searchString)
        {
            // Stays null unless the string is a clean option-prefixed search, which tells Filter
            // to fall back to plain parsing.
            SearchCondition searchCondition = null;

            // Null, empty and separator-free strings skip the split entirely.
            if (!string.IsNullOrEmpty(searchString) && searchString.Contains(KSeparator))
            {
                string[] searchConditions = searchString.Split(new string[] { KSeparator }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly two non-empty segments are needed: "Differences", KSeparator, "abc"
                // gives the option "Differences" and the text "abc"; any other count leaves the
                // result null.
                if (searchConditions != null && searchConditions.Length > 0 && searchConditions.Length == 2)
                {
                    // Only the text after the separator is parsed into required and excluded
                    // conditions; the option segment is kept aside.
                    searchCondition = new SearchCondition(searchConditions[1]);
                    // Each exclusion gets the option and separator back in front, so an exclusion
                    // "x" becomes "Differences" + KSeparator + "x" and the matcher still sees
                    // which option applies.
                    for (int i = 0; i < searchCondition.ExcludeConditions.Count; i++)
                    {
                        searchCondition.ExcludeConditions[i] = searchConditions[0] + KSeparator + searchCondition.ExcludeConditions[i];
                    }

                    // Required conditions are rewritten the same way, so every condition the
                    // predicate receives carries the option.
                    for (int i = 0; i < searchCondition.MatchConditions.Count; i++)
                    {
                        searchCondition.MatchConditions[i] = searchConditions[0] + KSeparator + searchCondition.MatchConditions[i];
                    }
                }
            }

            // Null means the search is not option-prefixed; otherwise each condition holds the
            // option, the separator and one search term.
            return searchCondition;
        }

        /// <summary>
        /// MatchSimple.
        /// </summary>
        /// <param name="src">The src.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this string src, string searchStr)
        {
            // A null, empty or whitespace-only source never matches, whatever the search text.
            if (string.IsNullOrWhiteSpace(src))
            {
                return false;
            }

            // Culture-aware, case-insensitive substring test: "Radio-7" contains "radio" at index
            // 0, so it matches; any index of 0 or more counts.
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(src, searchStr, CompareOptions.IgnoreCase) >= 0;
        }

        /// <summary>
        /// MatchBool.
        /// </summary>
        /// <param name="src">The src.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this bool src, string searchStr)
        {
            // True and false are searched as the General_Yes and General_No resource texts, so the
            // localized yes word finds true values.
            string resource = src ? BiometricsResourceRepository.Resources.General_Yes : BiometricsResourceRepository.Resources.General_No;
            // A blank resource text would make booleans unsearchable, so it is rejected before the
            // comparison.
            if (string.IsNullOrWhiteSpace(resource))
            {
                return false;
            }

            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(resource, searchStr, CompareOptions.IgnoreCase) >= 0;
        }

        /// <summary>
        /// MatchNullableBool.
        /// </summary>
        /// <param name="src">The src.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this bool? src, string searchStr)
        {
            // A null boolean never matches; otherwise it is unwrapped and searched as Yes or No
            // text.
            if (src == null)
            {
                return false;
            }

            return MatchString((bool)src, searchStr);
        }

        /// <summary>
        /// MatchInt.
        /// </summary>
        /// <param name="number">The integer.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this int? number, string searchStr)
        {
            // A null integer never matches; otherwise it is searched as digits.
            return number != null && MatchString((int)number, searchStr);
        }

        private static bool MatchString(this int number, string searchStr)
        {
            // Formatted with the current culture and the default format, so 1500 becomes "1500"
            // without group separators and "150" finds it.
            return MatchString(number.ToString(CultureInfo.CurrentCulture), searchStr);
        }

        private static bool MatchString(this long number, string searchStr)
        {
            // Long values follow the same rule as int: current-culture digits, then the substring
            // test.
            return MatchString(number.ToString(CultureInfo.CurrentCulture), searchStr);
        }

        /// <summary>
        /// MatchDateTime.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this DateTime? time, string searchStr)
        {
            // A null time never matches; otherwise the non-null overload formats it.
            return time != null && MatchString((DateTime)time, searchStr);
        }

        /// <summary>
        /// MatchDateTime.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this DateTime time, string searchStr)
        {
            // Invariant "G" gives the MM/dd/yyyy HH:mm:ss pattern whatever the user's culture, so
            // search text must follow that pattern: month before day and a 24-hour clock.
            return MatchString(time.ToString("G", CultureInfo.InvariantCulture), searchStr);
        }

        /// <summary>
        /// MatchString
        /// </summary>
        /// <param name="systemType">The systemType.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this AstroSystemType? systemType, string searchStr)
        {
            // A null system type never matches; otherwise its resource string is searched.
            if (systemType == null)
            {
                return false;
            }

            return MatchString(systemType.ToResourceString(), searchStr);
        }

        /// <summary>
        /// MatchString
        /// </summary>
        /// <param name="systemType">The systemType.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this AstroSystemSubType? systemType, string searchStr)
        {
            // Subtypes follow the same rule: null never matches, any value is searched as its
            // resource string.
            if (systemType == null)
            {
                return false;
            }

            return MatchString(systemType.ToResourceString(), searchStr);
        }

        /// <summary>
        /// MatchUiJobStatus
        /// </summary>
        /// <param name="uiJobStatus">The uiJobStatus.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this UIJobStatus? uiJobStatus, string searchStr)
        {
            // A null job status never matches; a set status is searched as its resource string,
            // not its enum name.
            if (uiJobStatus == null)
            {
                return false;
            }

            return MatchString(uiJobStatus.Value.ToResourceString(), searchStr);
        }

        /// <summary>
        /// MatchString
        /// </summary>
        /// <param name="jobContainerStatus">The jobContainerStatus.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this JobContainerStatus jobContainerStatus, string searchStr)
        {
            // Container status is searched as its resource string.
            return MatchString(jobContainerStatus.ToResourceString(), searchStr);
        }

        /// <summary>
        /// MatchString
        /// </summary>
        /// <param name="jobType">The jobType.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this JobType jobType, string searchStr)
        {
            // Job type is searched as its resource string.
            return MatchString(jobType.ToResourceString(), searchStr);
        }

        /// <summary>
        /// MatchString
        /// </summary>
        /// <param name="jobType">The jobType.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this JobType? jobType, string searchStr)
        {
            // A null job type never matches; a set value is unwrapped and handed to the non-null
            // overload.
            if (jobType == null)
            {
                return false;
            }

            return MatchString((JobType)jobType, searchStr);
        }

        /// <summary>
        /// FilePassword.
        /// </summary>
        /// <param name="filePwd">The FilePassword.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this FilePassword filePwd, string condition)
        {
            // A file entry matches on its file name or its password text.
            return filePwd.FileName.MatchString(condition) ||
                filePwd.Password.MatchString(condition);
        }

        /// <summary>
        /// Feature Info.
        /// </summary>
        /// <param name="info">The feature info.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match </returns>
        private static bool Match(this FeatureInfo info, string condition)
        {
            // UIStatus and AppComments are searched with the name; Region counts only when set and
            // not the enum default.
            return info.FeatureName.MatchString(condition) ||
                info.UIStatus.MatchString(condition) ||
                info.AppComments.MatchString(condition) ||
                (info.Region != null && info.Region != default(RegionName) && info.Region.Value.MatchString(condition));
        }

        /// <summary>
        /// MatchString
        /// </summary>
        /// <param name="region">The Region.</param>
        /// <param name="searchStr">The searchStr.</param>
        /// <returns>True - match </returns>
        private static bool MatchString(this RegionName region, string searchStr)
        {
            // A region is searched as its resource string, so the enum's own name is not what the
            // user types.
            string word = region.ToResourceString();
            return MatchString(word, searchStr);
        }

        /// <summary>
        /// Group.
        /// </summary>
        /// <param name="item">The Group.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this Group item, string condition)
        {
            // Groups are found by name only.
            return item.Name.MatchString(condition);
        }

        /// <summary>
        /// GeneralPackage.
        /// </summary>
        /// <param name="item">The GeneralPackage.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this GeneralPackage item, string condition)
        {
            // Eight package fields are ORed, including manifest version and references, each
            // formatted by the overload for its type.
            return item.Name.MatchString(condition) ||
                item.Description.MatchString(condition) ||
                item.ManifestVersion.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.References.MatchString(condition) ||
                item.ImportTime.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// Firmware.
        /// </summary>
        /// <param name="item">The Firmware.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool MatchImportPCRFirmwares(this Firmware item, string condition)
        {
            // Region and RDate go through their value converters with the current culture and are
            // turned into strings, so the search follows the converted text; a fresh converter is
            // created on each call.
            string region = (new RegionToStringConverter()).Convert(item.Region, null, null, CultureInfo.CurrentCulture).ToString();
            string rDate = (new SmaDateToStringConverter()).Convert(item.RDate, null, null, CultureInfo.CurrentCulture).ToString();
            return item.Name.MatchString(condition) ||
                item.Version.MatchString(condition) ||
                item.Size.MatchString(condition) ||
                item.Codeplug.MatchString(condition) ||
                region.MatchString(condition) ||
                rDate.MatchString(condition);
        }

        /// <summary>
        /// SymmetricKey.
        /// </summary>
        /// <param name="item">The SymmetricKey.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this SymmetricKey item, string condition)
        {
            // KeyID and KeyValue are searched with alias, comments and the three reference counts.
            return item.Alias.MatchString(condition) ||
                item.KeyID.MatchString(condition) ||
                item.KeyValue.MatchString(condition) ||
                item.ReferenceCount.MatchString(condition) ||
                item.ConfigReferenceCount.MatchString(condition) ||
                item.TemplateReferenceCount.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// RASKey.
        /// </summary>
        /// <param name="item">The RASKey.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this RASKey item, string condition)
        {
            // Same as the PreSharedKey matcher: alias, key value, three reference counts and
            // comments, with no KeyID.
            return item.Alias.MatchString(condition) ||
                item.KeyValue.MatchString(condition) ||
                item.ReferenceCount.MatchString(condition) ||
                item.ConfigReferenceCount.MatchString(condition) ||
                item.TemplateReferenceCount.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// PrivacyKey.
        /// </summary>
        /// <param name="item">The PrivacyKey.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this PrivacyKey item, string condition)
        {
            // Same fields as SymmetricKey, KeyID included.
            return item.Alias.MatchString(condition) ||
                item.KeyID.MatchString(condition) ||
                item.KeyValue.MatchString(condition) ||
                item.ReferenceCount.MatchString(condition) ||
                item.ConfigReferenceCount.MatchString(condition) ||
                item.TemplateReferenceCount.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// PCRRadio.
        /// </summary>
        /// <param name="radio">The PCRRadio.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this PCRRadio radio, string condition)
        {
            // The widest radio search: twenty-six ORed terms. UIJobStatus is tested as its
            // resource string when set, and Region only needs to be non-null, so unlike the
            // license matchers the enum's default region value is searchable here.
            if (radio.SerialNumber.MatchString(condition) ||
                radio.PhysicalSerialNumber.MatchString(condition) ||
                radio.RadioAlias.MatchString(condition) ||
                radio.TemplateName.MatchString(condition) ||
                radio.ModelNumber.MatchString(condition) ||
                radio.CAI.MatchString(condition) ||
                radio.FiveToneId.MatchString(condition) ||
                radio.ConfigurationName.MatchString(condition) ||
                radio.GroupName.MatchString(condition) ||
                radio.RadioId.MatchString(condition) ||
                radio.AccessoryIP.MatchString(condition) ||
                radio.SubscriberIP.MatchString(condition) ||
                radio.SubscriberPort.MatchString(condition) ||
                radio.FirmwareVersion.MatchString(condition) ||
                radio.SecondaryPackageVersion.MatchString(condition) ||
                radio.CodeplugVersion.MatchString(condition) ||
                radio.JobName.MatchString(condition) ||
                (radio.UIJobStatus != null && radio.UIJobStatus.Value.ToResourceString().MatchString(condition)) ||
                radio.LicensedFeaturesSummary.MatchString(condition) ||
                radio.Comments.MatchString(condition) ||
                radio.LanguagePacksInfo.MatchString(condition) ||
                radio.VAFiles.MatchString(condition) ||
                radio.Package.MatchString(condition) ||
                (radio.Region != null && radio.Region.Value.MatchString(condition)) ||
                MatchPassword(radio, condition) ||
                radio.PasswordPerDevice.MatchString(condition))
            {
                // Any one term hitting accepts the radio; none hitting falls through to false.
                return true;
            }

            return false;
        }

        /// <summary>
        /// PCR simple simple search radio
        /// </summary>
        /// <param name="radio">The PCRRadio.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool MatchSimple(this PCRRadio radio, string condition)
        {
            // Simple search covers only serial number, alias, group name and comments.
            return radio.SerialNumber.MatchString(condition) ||
                radio.RadioAlias.MatchString(condition) ||
                radio.GroupName.MatchString(condition) ||
                radio.Comments.MatchString(condition);
        }

        /// <summary>
        /// PCRRadio.
        /// </summary>
        /// <param name="radio">The PCRRadio.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool MatchMVO(this PCRRadio radio, string condition)
        {
            // MVO search covers serial number, model number, codeplug version and the
            // licensed-features summary.
            return radio.SerialNumber.MatchString(condition) ||
                radio.ModelNumber.MatchString(condition) ||
                radio.CodeplugVersion.MatchString(condition) ||
                radio.LicensedFeaturesSummary.MatchString(condition);
        }

        /// <summary>
        /// Matches on serial number alone, so aliases and other fields never produce a hit.
        /// </summary>
        private static bool MatchSN(this PCRRadio radio, string condition)
        {
            return radio.SerialNumber.MatchString(condition);
        }

        /// <summary>
        /// Running-radio search; UIJobStatus uses the nullable overload, so a radio with no status
        /// cannot match on that field.
        /// </summary>
        private static bool MatchRuningRadio(this PCRRadio radio, string condition)
        {
            return radio.SerialNumber.MatchString(condition) ||
                radio.RadioAlias.MatchString(condition) ||
                radio.UIJobStatus.MatchString(condition) ||
                radio.JobName.MatchString(condition) ||
                radio.ModelNumber.MatchString(condition);
        }

        private static bool MatchPassword(this PCRRadio radio, string condition)
        {
            // The password policy is searched first as its resource string.
            if (radio.PasswordPolicy.ToResourceString().MatchString(condition))
            {
                return true;
            }

            // PasswordPerDevice is then searched as the General_Yes or General_No text, so the yes
            // word finds radios with per-device passwords.
            string passwordStr = radio.PasswordPerDevice ? BiometricsResourceRepository.Resources.General_Yes : BiometricsResourceRepository.Resources.General_No;
            if (passwordStr.MatchString(condition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// LangaugeDetailInfo
        /// </summary>
        /// <param name="lpDetailInfo">The LanguageDetailInfo.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this LanguageDetailInfo lpDetailInfo, string condition)
        {
            // A language detail matches on package ID, name, size or version.
            return lpDetailInfo.PackageID.MatchString(condition) ||
                lpDetailInfo.PackageName.MatchString(condition) ||
                lpDetailInfo.PackageSize.MatchString(condition) ||
                lpDetailInfo.PackageVersion.MatchString(condition);
        }

        /// <summary>
        /// VoiceDetailInfo
        /// </summary>
        /// <param name="vaDetailInfo">The VoiceDetailInfo.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this VoiceDetailInfo vaDetailInfo, string condition)
        {
            // A voice detail matches on package name or size only.
            return vaDetailInfo.PackageName.MatchString(condition) ||
                vaDetailInfo.PackageSize.MatchString(condition);
        }

        /// <summary>
        /// SelectWarningRadiostoScheduleJobContext WarningRadio
        /// </summary>
        /// <param name="radio">The radio.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this SelectWarningRadiostoScheduleJobContext.WarningRadio radio, string condition)
        {
            // A warning radio matches on serial number, reason or device ID.
            return radio.SerialNumber.MatchString(condition) ||
                radio.Reason.MatchString(condition) ||
                radio.DeviceID.MatchString(condition);
        }

        /// <summary>
        /// SRO radio pair
        /// </summary>
        /// <param name="radioPair">The radio pair.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this RadioPair radioPair, string condition)
        {
            // A radio pair matches on serial number or reason.
            return radioPair.SerialNumber.MatchString(condition) ||
                radioPair.Reason.MatchString(condition);
        }

        /// <summary>
        /// OTAPKey.
        /// </summary>
        /// <param name="item">The OTAPKey.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this OTAPKey item, string condition)
        {
            // Same fields as SymmetricKey and PrivacyKey: alias, KeyID, KeyValue, three reference
            // counts and comments.
            return item.Alias.MatchString(condition) ||
                item.KeyID.MatchString(condition) ||
                item.KeyValue.MatchString(condition) ||
                item.ReferenceCount.MatchString(condition) ||
                item.ConfigReferenceCount.MatchString(condition) ||
                item.TemplateReferenceCount.MatchString(condition) ||
                item.Comments.MatchString(condition);
        }

        /// <summary>
        /// PCRTemplate.
        /// </summary>
        /// <param name="item">The PCRTemplate.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this PCRTemplate item, string condition)
        {
            // Nine template fields are ORed, including the radio reference count and modified
            // date, each formatted by the overload for its type.
            return item.Name.MatchString(condition) ||
                item.ModelNumber.MatchString(condition) ||
                item.FirmwareVersion.MatchString(condition) ||
                item.LanguagePacksInfo.MatchString(condition) ||
                item.VAFiles.MatchString(condition) ||
                item.CodeplugVersion.MatchString(condition) ||
                item.Comments.MatchString(condition) ||
                item.RadioReferencedCount.MatchString(condition) ||
                item.ModifiedDate.MatchString(condition);
        }

        /// <summary>
        /// TemplateRadioPair.
        /// </summary>
        /// <param name="templateRadioPair">The TemplateRadioPair.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this TemplateRadioPair templateRadioPair, string condition)
        {
            // Searches only the paired radio's serial number, alias and comments; Radio must be
            // non-null, since it is dereferenced without a check.
            return templateRadioPair.Radio.SerialNumber.MatchString(condition) ||
                templateRadioPair.Radio.RadioAlias.MatchString(condition) ||
                templateRadioPair.Radio.Comments.MatchString(condition);
        }

        /// <summary>
        /// TemplateRadioPair.
        /// </summary>
        /// <param name="templateRadioPair">The TemplateRadioPair.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool MatchSimple(this TemplateRadioPair templateRadioPair, string condition)
        {
            // Simple variant pairs the radio's serial number with the template name, so alias and
            // comments are not searched here.
            return templateRadioPair.Radio.SerialNumber.MatchString(condition) ||
                templateRadioPair.TemplateName.MatchString(condition);
        }

        /// <summary>
        /// RadioOption.
        /// </summary>
        /// <param name="radioOption">The RadioOption.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>True - item match</returns>
        private static bool Match(this RadioOption radioOption, string condition)
        {
            // Searches the wrapped radio's serial number, alias and comments; InnerRadio is
            // dereferenced without a null check.
            return radioOption.InnerRadio.SerialNumber.MatchString(condition) ||
                radioOption.InnerRadio.RadioAlias.MatchString(condition) ||
                radioOption.InnerRadio.Comments.MatchString(condition);
        }

        #endregion
    }
}
