/*
 * Decides when the preferred-site fields of a trunking personality apply, and which wildcard
 * values are allowed, from a coverage type held on a record two references away.
 * GetFNECoverageTypeField walks from the node to its CommonTypeIITrunkingPersonality top record.
 * It follows TrkPerGeneralSystem_A9237 to the selected system record, then
 * TrkSysFixedNetworkEquipment_42165 to the selected equipment record, and returns that record's
 * TrkSysGeneralCoverageType_A7782 list field. The checks compare this coverage value against fixed
 * list keys, and the variants tagged 19.00.00 also compare the sibling wildcard value.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using ASTRO.RadioFeatures.Constraints;
using ASTRO.RadioFeatures.Consts;
using Common.RadioFeatures.Consts;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.CustomException;

namespace Common.RadioFeatures.Constraints.CommonTypeIITrunkingPersonality
{
    [ConstraintSettingClass("CommonTypeIITrkPreferredSite", ConstraintLevel.BindingReferSet)]
    public static class CommonTypeIITrkPreferredSite_External
    {
        /// <summary>
        /// The preferred-status and wildcard fields apply when the coverage type is SMARTZONE_1 or
        /// SMARTZONEOMNILINK. They also apply when no coverage field can be reached, so an
        /// unselected system or equipment record leaves them applicable.
        /// </summary>
        [HostNode("Applicable", "TrkPerPreferredSitesPreferredStatus_A8734")]
        [HostNode("Applicable", "TrkPerPreferredSitesWildcard_A43586")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        [ReferSet("CommonTypeIIFixedNetworkEquipment")]
        public static bool ConTrkSysAmssIsSmartZoneEnabled(INode self)
        {
            var CovType = GetFNECoverageTypeField(self);
            return (CovType == null || (CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONE_1.Key || CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key));
        }

        /// <summary>
        /// Same test as above, here for the site ID. The variant below, with a different version
        /// tag, uses a stricter test that treats an unreachable coverage type as not applicable.
        /// </summary>
        [HostNode("Applicable", "TrkPerPreferredSitesSiteID_A9151")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        [ReferSet("CommonTypeIIFixedNetworkEquipment")]
        [ProductCPVersion(Version = "-19.00.00")]
        public static bool ConTrkSysAmssIsSmartZoneEnabledSite(INode self)
        {
            var CovType = GetFNECoverageTypeField(self);
            return (CovType == null || (CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONE_1.Key || CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key));
        }

        [HostNode("Applicable", "TrkPerPreferredSitesSiteID_A9151")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        [ReferSet("CommonTypeIIFixedNetworkEquipment")]
        [ProductCPVersion(Version = "19.00.00")]
        public static bool ConTrkSysAmssIsSmartZoneEnabledSite_7_18_8(INode self)
        {
            var CovType = GetFNECoverageTypeField(self);
            var Wildcard = self.GetSibling("TrkPerPreferredSitesWildcard_A43586") as IListField;
            // Site ID applies only when the coverage type is reachable and SmartZone, and the
            // wildcard is NOWILDCARD. For example, SMARTZONEOMNILINK with ANYSITE gives false.
            return (CovType != null && Wildcard != null && (CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONE_1.Key || CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key) && Wildcard.Value == TrkPerPreferredSitesWildcard_A43586_Lov.ID_NOWILDCARD.Key);
        }

        [HostNode("Applicable", "TrkPerPreferredSitesSystemID_A19466")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        [ReferSet("CommonTypeIIFixedNetworkEquipment")]
        [ProductCPVersion(Version = "-19.00.00")]
        public static bool ConSystemIDBasedOnSystemTypeAndCovType(INode self)
        {
            var CovType = GetFNECoverageTypeField(self);
            // Unlike the SmartZone checks, a null coverage field gives false here, so the system
            // ID applies only when the coverage is SMARTZONEOMNILINK.
            return (CovType != null && CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key);
        }

        [HostNode("Applicable", "TrkPerPreferredSitesSystemID_A19466")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        [ReferSet("CommonTypeIIFixedNetworkEquipment")]
        [ProductCPVersion(Version = "19.00.00")]
        public static bool ConSystemIDBasedOnSystemTypeAndCovType_7_18_8(INode self)
        {
            var CovType = GetFNECoverageTypeField(self);
            var Wildcard = self.GetSibling("TrkPerPreferredSitesWildcard_A43586") as IListField;
            // Needs SMARTZONEOMNILINK coverage and a wildcard of NOWILDCARD, ANYSITE or ANYRFSS.
            // Any other wildcard key, or a missing coverage or wildcard field, makes the system ID
            // not applicable.
            return (CovType != null && Wildcard != null && (CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key) && (Wildcard.Value == TrkPerPreferredSitesWildcard_A43586_Lov.ID_NOWILDCARD.Key || Wildcard.Value == TrkPerPreferredSitesWildcard_A43586_Lov.ID_ANYSITE.Key || Wildcard.Value == TrkPerPreferredSitesWildcard_A43586_Lov.ID_ANYRFSS.Key));
        }

        /// <summary>
        /// Checks a candidate wildcard value against the coverage type. NOWILDCARD is allowed for
        /// SMARTZONE_1, SMARTZONEOMNILINK and DISABLED coverage, and ANYSITE only for
        /// SMARTZONEOMNILINK. Every other value passes, and so does every value when the coverage
        /// field cannot be reached; for example, ANYRFSS with DISABLED coverage returns true.
        /// </summary>
        [HostNode("Valid_ItemValue", "TrkPerPreferredSitesWildcard_A43586")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        [ReferSet("CommonTypeIIFixedNetworkEquipment")]
        [ProductCPVersion(Version = "19.00.00")]
        public static bool conValidateWildcardTypeForPrefSiteWildcardBasedOnCoverageType(INode self, string value)
        {
            var CovType = GetFNECoverageTypeField(self);
            if (CovType != null)
            {
                if (value == TrkPerPreferredSitesWildcard_A43586_Lov.ID_NOWILDCARD.Key)
                {
                    if (CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONE_1.Key || CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key || CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_DISABLED.Key)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (value == TrkPerPreferredSitesWildcard_A43586_Lov.ID_ANYSITE.Key)
                {
                    if (CovType.Value == CommonTrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static IListField GetFNECoverageTypeField(INode node)
        {
            var gsTopRecord = (node as INodePath).GetIntraTopSetRecord("CommonTypeIITrunkingPersonality");
            var gsRecord = (((gsTopRecord as INodePath).GetField("TrkPerGeneralSystem_A9237")) as IRefField).SelRecord;
            // Each hop reads SelRecord of a reference field, so a reference with nothing selected
            // ends the walk with null. Callers treat that null as unknown coverage.
            if (gsRecord != null)
            {
                var fneRecord = (((gsRecord as INodePath).GetField("TrkSysFixedNetworkEquipment_42165")) as IRefField).SelRecord;
                if (fneRecord != null)
                {
                    return ((fneRecord as INodePath).GetField("TrkSysGeneralCoverageType_A7782")) as IListField;
                }
            }
            return null;
        }
    }
}
