/*
 * Supplies the limits and checks for a list of DMR3 site records, each method tied by its
 * HostNodeAttribute tags to a field or to the record set. Most of them read the network model and,
 * in some cases, the fleet type from the record that owns the site list. They map those values to
 * a maximum and minimum site ID, a maximum record count, a per-type check before a record is
 * added, and a check over the whole set. The rest show RF-only fields only for RF sites and GPS
 * fields only for gateways, reject a NONE channel plan, cap the last part of the base IP, and warn
 * on names starting with OTA. Nothing is cached: every call reads the current field values through
 * Parent, GetSibling or GetField. Several methods come in two variants, each carrying its own set
 * of ProductCPVersion tags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Sites
{
    /// <summary>
    /// The class holds no state of its own; each method works only from the node and any value
    /// passed to it.
    /// </summary>
    [ConstraintSettingClass("DMR3Sites", ConstraintLevel.Feature)]
    public static class DMR3Sites_Internal
    {
        #region MAXNUM_DMR3Sites

        /// <summary>
        /// Sets the maximum allowed value of the "SLIST_SITEID" field.
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>The maximum site ID for the network model and fleet type</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Max, "SLIST_SITEID")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "-11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "-04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "-02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "-02.00")]
        public static int SLIST_SITEID_MaxValue_0_1001(INode self)
        {
            // get the network model
            IRecSet recSet = self.Parent.Parent as IRecSet;

            // The record set's siblings are fields of the record that owns the site list, so the
            // network model and fleet type come from the system settings and not from the site
            // being edited.
            var networkModel = recSet.GetSibling("DMR3SYS_NETWORKMODEL") as IListField;

            var fleetMapEnabled = recSet.GetSibling("DMR3SYS_FNETYPE") as IListField;

            // The non-MSI fleet type allows the wider ID ranges. For example, a LARGE model allows
            // site IDs up to 255 here, while other fleet types cap LARGE at 40.
            if (fleetMapEnabled.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return 7;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return 31;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return 255;
                }
                else
                {
                    // Any model key other than TINY, SMALL or LARGE falls through to this default
                    // of 1023.
                    return 1023;
                }
            }
            else
            {
                // For fleet types other than non-MSI, TINY and SMALL keep 7 and 31, but LARGE and
                // every other model share a cap of 40.
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return 7;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return 31;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return 40;
                }
                else
                {
                    return 40;
                }
            }
        }

        /// <summary>
        /// Sets the maximum allowed value of the "SLIST_SITEID" field.
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>The maximum site ID for the network model and fleet type</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Max, "SLIST_SITEID")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.clna, Version = "06.00")]
        public static int SLIST_SITEID_MaxValue_1_1100(INode self)
        {
            // get the network model
            IRecSet recSet = self.Parent.Parent as IRecSet;

            // The lookup is the same as in the other site ID maximum; this variant is picked
            // through its own ProductCPVersion tags, which add the clna family.
            var networkModel = recSet.GetSibling("DMR3SYS_NETWORKMODEL") as IListField;
            var fleetMapEnabled = recSet.GetSibling("DMR3SYS_FNETYPE") as IListField;

            if (fleetMapEnabled.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return 7;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return 31;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return 255;
                }
                else
                {
                    return 1023;
                }
            }
            else
            {
                // This variant differs only in this branch: LARGE allows 255 and any other model
                // 300, where the other variant gives 40 for both.
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    return 7;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    return 31;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                {
                    return 255;
                }
                else
                {
                    return 300;
                }
            }
        }

        /// <summary>
        /// Sets the minimum allowed value of the "SLIST_SITEID" field.  
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>0 for the non-MSI fleet type, otherwise 1</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Min, "SLIST_SITEID")]
        public static int SLIST_SITEID_MinValue(INode self)
        {
            // get the network model
            IRecSet recSet = self.Parent.Parent as IRecSet;

            var networkModel = recSet.GetSibling("DMR3SYS_NETWORKMODEL");
            var fleetMapEnabled = recSet.GetSibling("DMR3SYS_FNETYPE") as IListField;

            // Fleetmap enabled will have a minimum value of 0
            if (fleetMapEnabled.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                // The non-MSI fleet type lets IDs start at 0, so with a TINY model the valid range
                // is 0 to 7. Other fleet types start at 1, giving 1 to 7.
                return 0;
            }
            else
            {
                return 1;
            }
        }
        #endregion


        #region MAXNUM_DMR3Sites
        /// <summary>
        /// Sets the maximum allowed value of the "DMR3Sites" records.  
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>The maximum number of records for the network model</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.MaxNum, "RecSet")]
        [ReferSet("DMR3Sites")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "-11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "-04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "-02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "-02.00")]
        public static int DMR3Sites_MAXNUM_0_1001(INode self)
        {
            // Here self is the site record set itself, so one Parent step reaches the record
            // holding the system fields, the same record the field constraints reach in two steps.
            IListField networkModel = (self.Parent as IRecord).GetField("DMR3SYS_NETWORKMODEL") as IListField;
            IListField fleetMapEnabled = (self.Parent as IRecord).GetField("DMR3SYS_FNETYPE") as IListField;
 

            // The record count limit depends only on the network model: 7 for TINY, 31 for SMALL,
            // and 40 for every other model, LARGE included.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return 7;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return 31;
            }

            return 40;
        }


        /// <summary>
        /// Sets the maximum allowed value of the "DMR3Sites" records. 
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>The maximum number of records for the network model</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.MaxNum, "RecSet")]
        [ReferSet("DMR3Sites")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.clna, Version = "06.00")]
        [ConsExceptionAttribute(Source = ConsExceptionType.INTERNAL)]
        public static int DMR3Sites_MAXNUM_1_1100(INode self)
        {
            IListField networkModel = (self.Parent as IRecord).GetField("DMR3SYS_NETWORKMODEL") as IListField;

            // For fleet types other than non-MSI, these counts match the highest site ID of the
            // newer site ID variant for each model: 7, 31, 255, then 300.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return 7;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return 31;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                return 255;
            }

            // Any model key other than TINY, SMALL or LARGE gets the 300 default.
            return 300;
        }
        #endregion

        #region DMR3Sites Precheck
        /// <summary>
        /// Checks the precheck on whether "DMR3Sites" records can be added.
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>true if precheck passes, false if otherwise.</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.AddPrecheckByType, "RecSet")]
        [ReferSet("DMR3Sites")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.clna, Version = "06.00")]
        public static bool DMR3Sites_Valid_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only a pending value keyed SLIST_TYPE is checked; every other key skips to true.
            if (weakType.Key == "SLIST_TYPE")
            {
                // The pending type arrives as an object, so it is turned into text before being
                // compared with the list keys.
                string type = weakType.Value.ToString();

                IListField networkModel = (self.Parent as IRecord).GetField("DMR3SYS_NETWORKMODEL") as IListField;

                // A new RF site is refused once the set already holds the limit for the model. For
                // example, with SMALL and 31 RF records, cnt is 31, 31 >= 31, and the add is
                // blocked.
                if (type == SLIST_TYPE_Lov.RFSITE.Key)
                {
                    int minSites = 0;

                    if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                    {
                        minSites = 7;
                    }
                    else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                    {
                        minSites = 31;
                    }
                    else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
                    {
                        // LARGE and any other model share the same limit of 250 RF sites.
                        minSites = 250;
                    }
                    else
                    {
                        minSites = 250;
                    }

                    // Count the number of sites
                    var cnt = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key);

                    if (cnt >= minSites)
                    {
                        return false;
                    }
                }
                else
                {
                    // Every type other than RF site is checked against the number of gateway
                    // records, with a limit of 7 for TINY, 31 for SMALL and 60 otherwise.
                    int minSites = 0;

                    if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                    {
                        minSites = 7;
                    }
                    else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                    {
                        minSites = 31;
                    }
                    else
                    {
                        minSites = 60;
                    }

                    // Count the number of Gateways
                    var cnt = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.GWSITE.Key);

                    // As with RF sites, the add is refused when the gateway count has already
                    // reached the limit, so the set can reach the limit but not go past it.
                    if (cnt >= minSites)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region DMR3CHAN PLAN Valid prevalue

        /// <summary>
        /// Validity constraint for none mode of channel plan set as prevalue 
        /// </summary>
        /// <param name="self">self</param>
        /// <param name="item">selected mode</param>
        /// <returns>false if mode is none</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Valid_PrependValue, "DMR3_CHAN_PLAN_LIST")]
        public static bool DMR3_CHAN_PLAN_LIST_Valid(INode self, string item)
        {
            // Choosing NONE sends an invalid error on the field and is refused; any other item is
            // accepted.
            if (item == DMR3_CHAN_PLAN_LIST_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3CHANPLANNONEMODENOTSUPPORTED);
                return false;
            }

            return true;
        }
        #endregion

        #region DMR3CHAN PLAN list Applicable constraint

        /// <summary>
        /// Applicable constraint for RF Site list selected 
        /// </summary>
        /// <param name="self">self</param>
        /// <returns>true if the site type is RF site</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Applicable, "SLIST_ROUTEGATEWAYIP")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Visible, "SLIST_ROUTEGATEWAYIP")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Applicable, "SLIST_SUBSETMASK")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Visible, "SLIST_SUBSETMASK")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Applicable, "SLIST_AR_HUNT_TH")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Visible, "SLIST_AR_HUNT_TH")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Applicable, "SLIST_RSHANDOVERTH")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Visible, "SLIST_RSHANDOVERTH")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Applicable, "SLIST_VAFILEITEM")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Visible, "SLIST_VAFILEITEM")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Applicable, "DMR3_CHAN_PLAN_LIST")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Visible, "DMR3_CHAN_PLAN_LIST")]
        public static bool DMR3_CHAN_PLAN_LIST_Applicable(INode self)
        {
            // Here self is one of the six bound site fields, so its SLIST_TYPE sibling is the type
            // of the same site record. These fields are applicable and visible only for RF sites.
            if (((self.GetSibling("SLIST_TYPE")) as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region SLIST_BASEIP_valid
        /// <summary>
        /// Sets the valid constraint for SLIST Base IP value to be max to 169, because
        /// the value more that 169 times cause the Subset IP count to be negative
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>Base IP will be less than or equal to 169</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Valid, "SLIST_BASEIP")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpippc)]
        public static bool SLIST_BASEIP_valid(INode self)
        {
            // quick check if valid i.e. last octet is <= 169
            if (Convert.ToInt32((self as IStrField).Value.Split('.')[3], NumberFormatInfo.InvariantInfo) > 169)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SITESBASEIPFIELDERROR);

                return false;
            }

            // Values whose fourth part is 169 or lower are accepted without a message.
            return true;
        }
        #endregion

        #region DMR3Sites Valid
        /// <summary>
        /// counts the sites and repeaters to validate the sufficient number of each exists.
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>true if count meets min requirement.</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Valid, "RecSet")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "-11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "-04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "-02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "-02.00")]
        public static bool DMR3Sites_Valid_0_1001(INode self)
        {
            // Checks if records have minimal number of RF sites.
            bool rfMinPassed = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key) > 0;

            // A set with no RF site sends an error, but the method goes on, so the maximum check
            // below can send a second error in the same pass.
            if (!rfMinPassed)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SITERFSITERECORDREQUIRED);
            }

            // Checks if records have max/min number of sites.
            int maxNum = 0;

            // Only TINY narrows the RF limit to 7; every other model, SMALL and LARGE included,
            // allows 30.
            if ((((self.Parent as IRecord).GetField("DMR3SYS_NETWORKMODEL")) as IListField).Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                maxNum = 7;
            }
            else
            {
                maxNum = 30;
            }

            // This is true when the RF count is within maxNum. With TINY and 8 RF sites, 8 <= 7 is
            // false and the error message carries "7".
            bool rfSitesExceededMaxNum = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key) <= maxNum;

            if (!rfSitesExceededMaxNum)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SITESRFSITESEXCEEDEDMAXNUM, new string[] { maxNum.ToString(CultureInfo.InvariantCulture) });
            }

            // The set is valid only when it has at least one RF site and no more RF sites than the
            // model allows.
            return (rfMinPassed && rfSitesExceededMaxNum);
        }


        /// <summary>
        /// counts the sites and repeaters to validate the sufficient number of each exists.
        /// </summary>
        /// <param name="self">The self</param>
        /// <returns>true if count meets min requirement.</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.Valid, "RecSet")]
        [ProductCPVersion(Product = ProductFamily.dmrmotob, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobp, Version = "18.00")]
        [ProductCPVersion(Product = ProductFamily.dmrmotobpc, Version = "04.00")]
        [ProductCPVersion(Product = ProductFamily.cmtm, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.cmtms, Version = "02.00")]
        [ProductCPVersion(Product = ProductFamily.clna, Version = "06.00")]
        public static bool DMR3Sites_Valid_1_1100(INode self)
        {
            // Checks if records have minimal number of RF sites.
            bool rfMinPassed = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key) > 0;

            if (!rfMinPassed)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SITERFSITERECORDREQUIRED);
            }

            // Checks if records have max/min number of sites.
            int maxNum = 0;

            IListField networkModel = (self.Parent as IRecord).GetField("DMR3SYS_NETWORKMODEL") as IListField;

            // The limits are 7 for TINY, 31 for SMALL, and 250 for LARGE and any other model, the
            // same figures the add precheck uses for RF sites. A set built through that precheck
            // therefore stays within this limit.
            if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                maxNum = 7;
            }
            else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                maxNum = 31;
            }
            else
            {
                maxNum = 250;
            }

            bool rfSitesExceededMaxNum = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key) <= maxNum;

            if (!rfSitesExceededMaxNum)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SITESRFSITESEXCEEDEDMAXNUM, new string[] { maxNum.ToString(CultureInfo.InvariantCulture) });
            }

            // Gateway records have a fixed limit of 60 whatever the network model.
            int maxGateSitesNum = 60;

            bool gateSitesExceededMaxNum = (self as IRecSet).Count(r => (r.GetChild("SLIST_TYPE") as IListField).Value == SLIST_TYPE_Lov.GWSITE.Key) <= maxGateSitesNum;

            if (!gateSitesExceededMaxNum)
            {
                // The gateway error is sent with the limit as its text argument, in the same way
                // as the RF maximum error above.
                self.SendInvalidError(CPSErrorCodes.DMR3SITESGATEWAYSITESEXCEEDEDMAXNUM, new string[] { maxGateSitesNum.ToString(CultureInfo.InvariantCulture) });
            }

            // This is true only when the set has at least one RF site and the RF count is within
            // maxNum.
            return rfMinPassed && rfSitesExceededMaxNum;
        }
        #endregion

        #region Name field check
        /// <summary>
        /// PreCheck constraint to test for the name field.
        /// </summary>
        /// <param name="self">The self</param>
        /// <param name="value">The value</param>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.PreCheck4SetValue, "SLIST_SITE_ALIAS")]
        public static bool DMR3SitesName_PreCheckValue(INode self, string value)
        {
            bool passed = true;
            // The value is upper-cased with the invariant culture before an ordinal prefix test,
            // so "ota", "Ota" and "OTA" all match. Such a name posts a volatile warning and the
            // precheck returns false.
            if (value.ToUpperInvariant().StartsWith("OTA", StringComparison.Ordinal))
            {
                self.PostVolatileMessage(MessageLevel.WARNING, CPSErrorCodes.DMR3SITENAMEOTATIMED);

                passed = false;
            }

            return passed;
        }
        #endregion

        #region Gateway GPS Tracking log location coordinates "Visible" constraint

        /// <summary>
        /// Function that checks whether the GPS location coordinates are visible.
        /// </summary>
        /// <param name="self">The host node</param>
        /// <param name="type">The current value of the site type field</param>
        /// <returns>True if the site is a gateway</returns>
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.WeakTypeTieredOut, "SLIST_GPSLATITUDE")]
        [HostNodeAttribute(NodeAttribute.HostNodeConstraint.WeakTypeTieredOut, "SLIST_GPSLONGITUDE")]
        public static bool GPSLATITUDE_Visible(INode self, string type)
        {
            // The comparison against the gateway key is ordinal, so only an exact match of the
            // site type shows the latitude and longitude fields.
            return type.Equals(SLIST_TYPE_Lov.GWSITE.Key, StringComparison.Ordinal) ? true : false;
        }

        #endregion
    }
}
