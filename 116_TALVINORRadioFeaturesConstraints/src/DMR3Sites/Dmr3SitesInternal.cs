/*
 * Supplies the constraint callbacks for a device-level list of DMR3 sites: bounds for the site ID
 * field, the record cap of the list, add prechecks by site type, list and field validation, and
 * visibility, applicability and editability rules. Most callbacks walk up from the node they
 * receive to read the network model field and, for site ID bounds, the FNE type field, then map
 * those list keys to fixed limits held in the private constants. Several groups of methods share
 * one HostNode binding and are told apart by their ProductCPVersion attributes, so most limit
 * tables exist in up to three variants. Validation callbacks report problems through
 * SendInvalidError before returning false, while the alias precheck posts an informational
 * volatile message instead.
 */
namespace TALVINOR.RadioFeatures.Constraints.DMR3Sites
{
    using TALVINOR.RadioFeatures.Utility;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;
    using Pritatro.Common.LegacyCustomException;

    /// <summary>
    /// Every public method below carries at least one HostNode attribute naming a constraint kind
    /// and a target node, and the private constants and helpers are shared between those methods.
    /// </summary>
    [ConstraintSettingClass("DMR3Sites", ConstraintLevel.Device)]
    public static class Dmr3SitesInternal
    {
        #region SLIST_SITEID MaxValue

        /// <summary>
        /// Site ID upper bound for the TINY network model, used by every variant and for every FNE
        /// type.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_TINY = 7;

        /// <summary>
        /// Site ID upper bound for the SMALL network model, used by every variant and for every FNE
        /// type.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_SMALL = 31;

        /// <summary>
        /// Site ID upper bound for LARGE with the NONMSIDMR3 FNE type in all variants, and for
        /// LARGE with other FNE types from the 1_1100 variant on; the 1_1100 and 1_2302 record caps
        /// also reuse it for LARGE.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_LARGE = 255;

        /// <summary>
        /// Site ID upper bound when the FNE type is NONMSIDMR3 and the network model is none of
        /// TINY, SMALL or LARGE.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_WIDE = 1023;

        /// <summary>
        /// Site ID upper bound used only by the 0_1001 variant, for FNE types other than NONMSIDMR3
        /// with the LARGE model or any unlisted model.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_4_SITE = 40;

        /// <summary>
        /// Fallback site ID upper bound of the 1_1100 variant for FNE types other than NONMSIDMR3,
        /// also reused as the fallback record cap in DMR3Sites_MAXNUM_1_1100.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_300_SITE = 300;

        /// <summary>
        /// Same role as the 300 value, but for the 1_2302 site ID bound and the 1_2302 record cap.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SITEID_MAX_900_SITE = 900;

        /// <summary>
        /// Get site Id max value
        /// </summary>
        /// <param name="self">
        /// node to execute force
        /// </param>
        /// <returns>
        /// return site id max value
        /// </returns>
        [HostNode("Max", "SLIST_SITEID")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "-11.00")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "-04.00")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "-02.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "-02.00")]
        public static int SLIST_SITEID_MaxValue_0_1001(INode self)
        {
            // Two Parent steps from the site ID field lead to the node cast to IRecSet, whose
            // sibling fields hold the network model and the FNE type.
            IListField networkModel = self.Parent
                .Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            // Only the string value of the FNE type is kept; it picks which of the two limit
            // tables below applies.
            string fneType = self.Parent.Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_FNETYPE).Value;

            // NONMSIDMR3 table: TINY 7, SMALL 31, LARGE 255, anything else 1023. This table is
            // identical in all three variants.
            if (fneType == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_TINY;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_SMALL;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
                }
                else
                {
                    // Any network model value not matched above, including a value outside its
                    // list, lands here.
                    return MD1700_001_001_DMRMSI_SITEID_MAX_WIDE;
                }
            }
            else
            {
                // Other FNE types: TINY 7, SMALL 31, and 40 for both LARGE and any other model, so
                // in this variant the LARGE and fallback branches give the same result.
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_TINY;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_SMALL;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_4_SITE;
                }
                else
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_4_SITE;
                }
            }
        }

        /// <summary>
        /// Get site Id max value
        /// </summary>
        /// <param name="self">
        /// node to execute force
        /// </param>
        /// <returns>
        /// return site id max value
        /// </returns>
        [HostNode("Max", "SLIST_SITEID")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "11.00-23.22")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "04.00-23.62")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "02.00-12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "02.00-06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "06.00-07.00")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "-23.22")]
        public static int SLIST_SITEID_MaxValue_1_1100(INode self)
        {
            // Reads the same two fields as SLIST_SITEID_MaxValue_0_1001, two Parent steps up and
            // then through sibling lookups on the list node.
            IListField networkModel = self.Parent
                .Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);

            string fneType = self.Parent.Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_FNETYPE).Value;

            // The NONMSIDMR3 branch matches the earlier variant; only the table for other FNE
            // types changes.
            if (fneType == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_TINY;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_SMALL;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
                }
                else
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_WIDE;
                }
            }
            else
            {
                // Other FNE types in this variant: TINY 7, SMALL 31, LARGE 255, and 300 for any
                // other model. For example, a model that is neither TINY, SMALL nor LARGE yields
                // 300 here, where the 0_1001 variant gave 40.
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_TINY;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_SMALL;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
                }
                else
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_300_SITE;
                }
            }
        }


        /// <summary>
        /// Get site Id max value
        /// </summary>
        /// <param name="self">
        /// node to execute force
        /// </param>
        /// <returns>
        /// return site id max value
        /// </returns>
        [HostNode("Max", "SLIST_SITEID")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "23.62")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "07.00")]

        public static int SLIST_SITEID_MaxValue_1_2302(INode self)
        {
            // Same lookup as the other two site ID bound variants.
            IListField networkModel = self.Parent
                .Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);

            string fneType = self.Parent.Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_FNETYPE).Value;

            if (fneType == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_TINY;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_SMALL;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
                }
                else
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_WIDE;
                }
            }
            else
            {
                // Identical to the 1_1100 table for other FNE types except the final fallback,
                // which rises from 300 to 900.
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_TINY;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_SMALL;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
                }
                else
                {
                    return MD1700_001_001_DMRMSI_SITEID_MAX_900_SITE;
                }
            }
        }
        #endregion

        #region SLIST_SITEID MinValue
        /// <summary>
        /// Get site Id min value
        /// </summary>
        /// <param name="self">
        /// node to execute force
        /// </param>
        /// <returns>
        /// return site id min value
        /// </returns>
        [HostNode("Min", "SLIST_SITEID")]
        public static int SLIST_SITEID_MinValue(INode self)
        {
            // The lower bound depends on the FNE type alone; the network model is not read.
            string fneType = self.Parent.Parent.Cast<IRecSet>()
                .GetSiblingNotNull<IListField>(DMR3SYS.DMR3SYS_FNETYPE).Value;

            // NONMSIDMR3 allows site ID 0 and every other FNE type starts at 1, so with the TINY
            // model the range is 0 to 7 for NONMSIDMR3 and 1 to 7 otherwise.
            if (fneType == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        #endregion

        #region DMR3Sites Configuration of MaxNum

        /// <summary>
        /// Record cap and RF site limit for the TINY model; the gateway limits reuse it for TINY as
        /// well.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_TINY_SITES = 7;

        /// <summary>
        /// Record cap and RF and gateway site limit for the SMALL model.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_SMALL_SITES = 31;

        /// <summary>
        /// RF site limit for the LARGE model, used in both add prechecks and in the 1_1100 and
        /// 1_2302 list validations.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_LARGE_SITES = 250;

        /// <summary>
        /// RF site limit for models other than TINY, SMALL or LARGE in the 1_1100 precheck and
        /// validation; it has the same value as the LARGE limit.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_MSI_MD_SITES = 250;

        /// <summary>
        /// RF site limit for models other than TINY, SMALL or LARGE in the 2302 precheck and the
        /// 1_2302 validation.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_MAX_SITES = 750;

        /// <summary>
        /// Gateway site limit for models other than TINY and SMALL in the gateway precheck and the
        /// 1_2302 validation; the 1_1100 validation uses a local literal with the same value.
        /// </summary>
        private const int MD1700_001_001_DMRMSI_CP7500_SITES = 60;

        /// <summary>
        /// This is to do something configuration.
        /// </summary>
        /// <param name="self">node self</param>
        /// <returns>configuration value</returns>
        [HostNode("MaxNum", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "-11.00")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "-04.00")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "-02.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "-02.00")]
        [ReferSet("DMR3Sites")]
        public static int DMR3Sites_MAXNUM_0_1001(INode self)
        {
            // Kept local because only this variant uses it: any model other than TINY or SMALL,
            // LARGE included, gets a cap of 40.
            const int MD1700_001_001_DMRMSI_MAX_4_SITES = 40;
            // Here self is the site list itself, so one Parent step reaches the node that holds
            // the network model field.
            IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            // Each check returns at once, so the first matching key wins and the trailing return
            // covers every other value.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return MD1700_001_001_DMRMSI_TINY_SITES;
            }

            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return MD1700_001_001_DMRMSI_SMALL_SITES;
            }

            return MD1700_001_001_DMRMSI_MAX_4_SITES;
        }

        /// <summary>
        /// This is to do something configuration.
        /// </summary>
        /// <param name="self">node self</param>
        /// <returns>configuration value</returns>
        [HostNode("MaxNum", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "11.00-23.22")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "04.00-23.62")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "02.00-12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "02.00-06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "06.00-07.00")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "-23.22")]
        [ReferSet("DMR3Sites")]
        [ConsException(Source = ConsExceptionType.ReferSet)]
        public static int DMR3Sites_MAXNUM_1_1100(INode self)
        {
            // Same lookup as DMR3Sites_MAXNUM_0_1001; this variant also carries a ConsException
            // attribute with source ReferSet.
            IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return MD1700_001_001_DMRMSI_TINY_SITES;
            }

            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return MD1700_001_001_DMRMSI_SMALL_SITES;
            }

            // LARGE reuses the site ID bound constant, giving a cap of 255, and any other model
            // falls through to 300. For example, a model outside TINY, SMALL and LARGE gets a cap
            // of 300, while DMR3Sites_Valid_1_1100 limits its RF sites to 250.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
            }

            return MD1700_001_001_DMRMSI_SITEID_MAX_300_SITE;
        }


        /// <summary>
        /// This is to do something configuration.
        /// </summary>
        /// <param name="self">node self</param>
        /// <returns>configuration value</returns>
        [HostNode("MaxNum", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "23.62")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "07.00")]
        [ReferSet("DMR3Sites")]
        [ConsException(Source = ConsExceptionType.ReferSet)]
        public static int DMR3Sites_MAXNUM_1_2302(INode self)
        {
            IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return MD1700_001_001_DMRMSI_TINY_SITES;
            }

            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return MD1700_001_001_DMRMSI_SMALL_SITES;
            }

            // Same as the 1_1100 cap except the fallback, which is 900 instead of 300.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                return MD1700_001_001_DMRMSI_SITEID_MAX_LARGE;
            }

            return MD1700_001_001_DMRMSI_SITEID_MAX_900_SITE;
        }

        /// <summary>
        /// This is to do something configuration.
        /// </summary>
        /// <param name="self">node self</param>
        /// <param name="weakType">weak type</param>
        /// <returns>
        /// configuration value, system is valid or not
        /// </returns>
        [HostNode("AddPrecheckByType", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "11.00-23.22")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "04.00-23.62")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "02.00-12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "02.00-06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "06.00-07.00")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "-23.22")]
        [ReferSet("DMR3Sites")]
        public static bool DMR3Sites_Valid_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only an add whose weak type key is the site type field is checked; any other key
            // returns true without reading the network model.
            if (weakType.Key == SLIST.SLIST_TYPE)
            {
                // The value is turned into its string form for comparison with list keys; anything
                // other than the RF site key is handled as a gateway site.
                string siteType = weakType.Value.ToString();
                // As in the MaxNum callbacks, self is the site list, so the network model is a
                // field of its parent.
                IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
                if (siteType == SLIST_TYPE_Lov.RFSITE.Key)
                {
                    // The helpers count the records already in the list, before the new one is
                    // added.
                    if (!DMR3Sites_Valid_Precheck_RFSiteQtyInRange(self, networkModel))
                    {
                        return false;
                    }
                }
                else // GwSite
                {
                    if (!DMR3Sites_Valid_Precheck_GWSiteQtyInRange(self, networkModel))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Decides whether one more RF site fits: the limit is TINY 7, SMALL 31, LARGE 250 and 250
        /// for any other model, and the current count of RF site records must be strictly below it.
        /// </summary>
        private static bool DMR3Sites_Valid_Precheck_RFSiteQtyInRange(INode self, IListField networkModel)
        {
            int max_RFSite_Qty_Allowed = 0;
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_TINY_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_SMALL_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_LARGE_SITES;
            }
            else
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_MSI_MD_SITES;
            }

            // The strict comparison keeps the list at most at the limit after the add. With TINY,
            // 6 existing RF sites give 6 < 7, so the add is allowed and the list reaches 7; with 7
            // existing, 7 < 7 is false and the add is refused. Gateway records are not counted
            // here.
            return self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key) < max_RFSite_Qty_Allowed;
        }




        /// <summary>
        /// This is to do something configuration.
        /// </summary>
        /// <param name="self">node self</param>
        /// <param name="weakType">weak type</param>
        /// <returns>
        /// configuration value, system is valid or not
        /// </returns>
        [HostNode("AddPrecheckByType", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "23.62")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "07.00")]
        [ReferSet("DMR3Sites")]
        public static bool DMR3Sites_Valid_Precheck2302(INode self, KeyValuePair<string, object> weakType)
        {
            // Same flow as DMR3Sites_Valid_Precheck; only the RF site helper differs, while the
            // gateway helper is shared.
            if (weakType.Key == SLIST.SLIST_TYPE)
            {
                string siteType = weakType.Value.ToString();
                IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
                if (siteType == SLIST_TYPE_Lov.RFSITE.Key)
                {
                    // Uses the 2302 RF limit table, whose fallback is 750 instead of 250.
                    if (!DMR3Sites_Valid_Precheck_RFSiteQtyInRange2302(self, networkModel))
                    {
                        return false;
                    }
                }
                else // GwSite
                {
                    if (!DMR3Sites_Valid_Precheck_GWSiteQtyInRange(self, networkModel))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same strict below-the-limit count as DMR3Sites_Valid_Precheck_RFSiteQtyInRange, with
        /// limits TINY 7, SMALL 31, LARGE 250 and 750 for any other model. For example, with an
        /// unlisted model, 749 existing RF sites allow the add and 750 refuse it.
        /// </summary>
        private static bool DMR3Sites_Valid_Precheck_RFSiteQtyInRange2302(INode self, IListField networkModel)
        {
            int max_RFSite_Qty_Allowed = 0;
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_TINY_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_SMALL_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_LARGE_SITES;
            }
            else
            {
                max_RFSite_Qty_Allowed = MD1700_001_001_DMRMSI_MAX_SITES;
            }

            return self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key) < max_RFSite_Qty_Allowed;
        }

        /// <summary>
        /// Gateway counterpart used by both precheck variants: the limits are TINY 7, SMALL 31 and
        /// 60 for LARGE or any other model, with the same strict comparison, so 59 existing gateway
        /// sites allow one more and 60 do not. Records of any other site type are not counted.
        /// </summary>
        private static bool DMR3Sites_Valid_Precheck_GWSiteQtyInRange(INode self, IListField networkModel)
        {
            int max_GWSite_Qty_Allowed = 0;
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                max_GWSite_Qty_Allowed = MD1700_001_001_DMRMSI_TINY_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                max_GWSite_Qty_Allowed = MD1700_001_001_DMRMSI_SMALL_SITES;
            }
            else
            {
                max_GWSite_Qty_Allowed = MD1700_001_001_DMRMSI_CP7500_SITES;
            }

            return self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.GWSITE.Key) < max_GWSite_Qty_Allowed;
        }

        /// <summary>
        /// This is to do something validation.
        /// </summary>
        /// <param name="self">node self</param>
        /// <param name="item">The item: SINGLE</param>
        /// <returns>validation result</returns>
        [HostNode("Valid_PrependValue", "DMR3_CHAN_PLAN_LIST")]
        public static bool DMR3_CHAN_PLAN_LIST_Valid(INode self, string item)
        {
            // The NONE entry means no channel plan: choosing it reports the not-selected error and
            // rejects the value, while every other key is accepted without further checks.
            if (item == DMR3_CHAN_PLAN_LIST_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_CHAN_PLAN_NOT_SELECTED);
                return false;
            }

            return true;
        }

        /// <summary>
        /// These site settings apply to RF sites only
        /// </summary>
        /// <param name="self">The self node</param>
        /// <returns>The result</returns>
        [HostNode("Applicable", "SLIST_ROUTEGATEWAYIP")]
        [HostNode("Visible", "SLIST_ROUTEGATEWAYIP")]
        [HostNode("Applicable", "SLIST_SUBSETMASK")]
        [HostNode("Visible", "SLIST_SUBSETMASK")]
        [HostNode("Applicable", "SLIST_AR_HUNT_TH")]
        [HostNode("Visible", "SLIST_AR_HUNT_TH")]
        [HostNode("Applicable", "SLIST_RSHANDOVERTH")]
        [HostNode("Visible", "SLIST_RSHANDOVERTH")]
        [HostNode("Applicable", "SLIST_VAFILEITEM")]
        [HostNode("Visible", "SLIST_VAFILEITEM")]
        [HostNode("Applicable", "DMR3_CHAN_PLAN_LIST")]
        [HostNode("Visible", "DMR3_CHAN_PLAN_LIST")]
        public static bool DMR3_CHAN_PLAN_LIST_Applicable(INode self)
        {
            // One method serves twelve bindings. For each of the six fields above, both Applicable
            // and Visible follow the site type of the same record, read through a sibling lookup;
            // any value other than the RF site key gives false.
            string siteType = self.GetSiblingNotNull<IListField>(SLIST.SLIST_TYPE).Value;
            if (siteType == SLIST_TYPE_Lov.RFSITE.Key)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Property Valid

        /// <summary>
        /// base ip address Validation when last number is 255
        /// </summary>
        /// <param name="self">all node information</param>
        /// <returns>
        /// A Boolean type meaning result of the validation
        /// </returns>
        [HostNode("Valid", "SLIST_BASEIP")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE | ProductFamily.MULTIBAND_DRG)]
        public static bool SLIST_BASEIP_valid(INode self)
        {
            if (Convert.ToInt32(self.Cast<IStrField>().Value.Split('.')[3], NumberFormatInfo.InvariantInfo) > 254)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_BASE_IP_BOUDARY_NOTSUPPORTED);
                return false;
            }

            return true;
        }

        /// <summary>
        /// RecSet must contain an RF site
        /// </summary>
        /// <param name="self">all node information</param>
        /// <returns>
        /// A Boolean type meaning result of the validation
        /// </returns>
        [HostNode("Valid", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "-11.00")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "-04.00")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "-02.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "-02.00")]
        public static bool DMR3Sites_Valid_0_1001(INode self)
        {
            // Kept local to this variant: every model except TINY allows up to 30 RF sites.
            const int MD1700_001_001_DMRMSI_MAX_30_SITES = 30;
            // The list must hold at least one RF site, so a list with no records or only gateway
            // sites fails here.
            bool bRFSite_Valid = self.Cast<IRecSet>()
                .Any(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key);
            // Errors are reported without leaving the method, so the missing RF site error and the
            // count error can both be raised in one pass.
            if (!bRFSite_Valid)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_NO_RFSITE);
            }

            int intMaxSites = 0;
            IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            // TINY keeps 7, while SMALL, LARGE and any other model get 30.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                intMaxSites = MD1700_001_001_DMRMSI_TINY_SITES;
            }
            else
            {
                intMaxSites = MD1700_001_001_DMRMSI_MAX_30_SITES;
            }

            // This check uses less-than-or-equal because it judges the finished list rather than
            // an add: with TINY, 7 RF sites pass and 8 fail.
            bool bCount_Valid = self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key) <= intMaxSites;
            if (!bCount_Valid)
            {
                // The limit is passed to the error as an invariant-culture string, for example 30
                // for a SMALL list.
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_ADD_RFSITE_PRECHECK_ERROR, new string[] { intMaxSites.ToString(CultureInfo.InvariantCulture) });
            }

            // An empty list gives false through the missing RF site check, even though its count
            // of 0 is within the limit.
            return bRFSite_Valid && bCount_Valid;
        }


        /// <summary>
        /// RecSet must contain an RF site
        /// </summary>
        /// <param name="self">all node information</param>
        /// <returns>
        /// A Boolean type meaning result of the validation
        /// </returns>
        [HostNode("Valid", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "11.00-23.22")]
        [ProductCPVersion(Product = ProductFamily.WAVE_EM300_SITE, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "04.00-23.62")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "02.00-12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "02.00-06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "06.00-07.00")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "-23.22")]
        public static bool DMR3Sites_Valid_1_1100(INode self)
        {
            // Same two RF checks as DMR3Sites_Valid_0_1001, with a wider limit table and a
            // separate gateway count.
            bool bRFSite_Valid = self.Cast<IRecSet>()
                .Any(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key);
            if (!bRFSite_Valid)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_NO_RFSITE);
            }

            int intMaxRFSites = 0;
            IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            // RF limit: TINY 7, SMALL 31, LARGE 250 and 250 for any other model, matching this
            // variant's RF add precheck.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_TINY_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_SMALL_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_LARGE_SITES;
            }
            else
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_MSI_MD_SITES;
            }

            // Less-than-or-equal, so a list exactly at the limit is valid while the precheck
            // refuses any further RF site.
            bool bRFSiteCount_Valid = self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key) <= intMaxRFSites;
            if (!bRFSiteCount_Valid)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_ADD_RFSITE_PRECHECK_ERROR, new string[] { intMaxRFSites.ToString(CultureInfo.InvariantCulture) });
            }

            // In this variant gateway sites are limited to 60 for every network model.
            int intGWSiteCounter = 60;
            if (self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.GWSITE.Key) > intGWSiteCounter)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_NEW_GWSITE_PRECHECK_ERROR, new string[] { intGWSiteCounter.ToString(CultureInfo.InvariantCulture) });
            }

            // The result combines the two RF checks; the gateway check above reports its error
            // without being part of this expression.
            return bRFSite_Valid && bRFSiteCount_Valid;
        }

        /// <summary>
        /// RecSet must contain an RF site
        /// </summary>
        /// <param name="self">all node information</param>
        /// <returns>
        /// A Boolean type meaning result of the validation
        /// </returns>
        [HostNode("Valid", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.WAVE_XTL2500_MIMO, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.MULTIBAND_DRG, Version = "23.62")]
        [ProductCPVersion(Product = ProductFamily.PM7500PLUS_SITE, Version = "23.22")]
        [ProductCPVersion(Product = ProductFamily.SLB300PLUS_SITE, Version = "12.00")]
        [ProductCPVersion(Product = ProductFamily.MBTR300PLUS_SITE, Version = "06.00")]
        [ProductCPVersion(Product = ProductFamily.SB100Plus_EU_SITE, Version = "07.00")]

        public static bool DMR3Sites_Valid_1_2302(INode self)
        {
            // Same missing RF site check as the other validation variants.
            bool bRFSite_Valid = self.Cast<IRecSet>()
                .Any(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key);
            if (!bRFSite_Valid)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_NO_RFSITE);
            }

            // Both limits start at 0, and every branch below assigns both of them.
            int intMaxRFSites = 0;
            int intMaxGWSites = 0;
            IListField networkModel = self.Parent.GetFieldNotNull<IListField>(DMR3SYS.DMR3SYS_NETWORKMODEL);
            // RF and gateway limits by model: TINY 7 and 7, SMALL 31 and 31, LARGE 250 and 60, any
            // other model 750 and 60. These match the 2302 RF precheck and the shared gateway
            // precheck.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_TINY_SITES;
                intMaxGWSites = MD1700_001_001_DMRMSI_TINY_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_SMALL_SITES;
                intMaxGWSites = MD1700_001_001_DMRMSI_SMALL_SITES;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_LARGE_SITES;
                intMaxGWSites = MD1700_001_001_DMRMSI_CP7500_SITES;
            }
            else
            {
                intMaxRFSites = MD1700_001_001_DMRMSI_MAX_SITES;
                intMaxGWSites = MD1700_001_001_DMRMSI_CP7500_SITES;
            }

            // For example, a LARGE list with 250 RF and 61 gateway sites passes the RF check and
            // fails the gateway check, so the method reports one error and returns false.
            bool bRFSiteCount_Valid = self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.RFSITE.Key) <= intMaxRFSites;
            if (!bRFSiteCount_Valid)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_ADD_RFSITE_PRECHECK_ERROR, new string[] { intMaxRFSites.ToString(CultureInfo.InvariantCulture) });
            }

            // The gateway count uses the same less-than-or-equal rule as the RF count.
            bool bGWSiteCount_Valid = self.Cast<IRecSet>().Count(r => r.GetChildNotNull<IListField>(SLIST.SLIST_TYPE).Value == SLIST_TYPE_Lov.GWSITE.Key) <= intMaxGWSites;
            if (!bGWSiteCount_Valid)
            {
                self.SendInvalidError(CPSErrorCodes.MD1700_001_001_DMRMSI_NEW_GWSITE_PRECHECK_ERROR, new string[] { intMaxGWSites.ToString(CultureInfo.InvariantCulture) });
            }

            // All three checks must pass, and each failing one has already reported its own error.
            return bRFSite_Valid && bRFSiteCount_Valid && bGWSiteCount_Valid;
        }
        #endregion

        #region no use node

        /// <summary>
        /// This is to do something const field.
        /// </summary>
        /// <param name="self">node self</param>
        /// <param name="value">field value</param>
        /// <returns>field value value</returns>
        [HostNode("PreCheck4SetValue", "SLIST_SITE_ALIAS")]
        public static bool DMR3SitesName_PreCheckValue(INode self, string value)
        {
            // Starts as accepted. Upper-casing with the invariant culture and then testing the
            // prefix ordinally makes the rule case-insensitive, so ota1, Ota1 and OTA1 are
            // rejected while site1ota passes.
            bool ret = true;

            // Site alias must not start with "ota"
            if (value.ToUpperInvariant().StartsWith("OTA", StringComparison.Ordinal))
            {
                // The rejection is posted as an Info-level volatile message rather than through
                // SendInvalidError, and false is then returned.
                self.PostVolatileMessage(MessageLevel.Info, CPSErrorCodes.MD1700_001_001_DMRMSI_RESTRICT_SITE_ALIAS_TO_AVOID_START_WITH_OTA);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// set GPS latitude Visible or hidden
        /// GPS longitude Effect on visible latitude
        /// </summary>
        /// <param name="self">all node information</param>
        /// <param name="type">WeakType Value</param>
        /// <returns>
        /// A Boolean type meaning result of visible
        /// </returns>
        [HostNode("WeakTypeTieredOut", "SLIST_GPSLATITUDE")]
        [HostNode("WeakTypeTieredOut", "SLIST_GPSLONGITUDE")]
        public static bool GPSLATITUDE_Visible(INode self, string type)
        {
            // Serves both the latitude and the longitude field. The result is true only when the
            // weak type equals the gateway site key under ordinal comparison, so an RF site type,
            // or a key that differs only in case, gives false.
            return type.Equals(SLIST_TYPE_Lov.GWSITE.Key, StringComparison.Ordinal);
        }

        /// <summary>
        /// This is to do something application.
        /// </summary>
        /// <param name="self">node self</param>
        /// <returns>edit of whether to application</returns>
        [HostNode("Editable", "SLIST_FASTSTART")]
        public static bool SLIST_FASTSTART_Editable(INode self)
        {
            // Reads the fast start field from the DMR3Systems record found through
            // GetIntraTopSetRecord, not from the site record. The site's fast start setting is
            // editable only when that value equals the SITE_WIDE key under ordinal comparison; any
            // other value locks it.
            if (string.Equals(self.GetIntraTopSetRecord("DMR3Systems").GetChildNotNull<IListField>(DMR3SYS.DMR3SYS_FASTSTART).Value, DMR3SYS_FASTSTART_Lov.SITE_WIDE.Key, StringComparison.Ordinal))
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
