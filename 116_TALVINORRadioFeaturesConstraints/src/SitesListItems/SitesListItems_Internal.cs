/*
 * Validates the six neighbor-site ID list fields of a site record, whose values are "ID" followed
 * by a site number. A value is refused, with its own error code, when it names the record's own
 * site or when a non-default value's number exceeds the number of the last record in the
 * Sites/SitesListItems set.
 */
using System;
using System.Linq;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.SitesListItems
{
    /// <summary>
    /// constraints of SitesListItems!
    /// </summary>
    /// <remarks>
    /// Response for data internal valid
    /// </remarks>
    [ConstraintSettingClass("SitesListItems", ConstraintLevel.InternalSubset)]
    public static class SitesListItems_Internal
    {
        #region NL_SITE_IND
        /// <summary>
        /// Member Neighbor1
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID1")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID2")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID3")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID4")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID5")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID6")]
        public static bool Neighbor1_ValidItemValue(INode self, string value)
        {
            // Site numbers in the values start at 1 while RecNum starts at 0, so on record 2 the
            // value "ID3" points the site at itself.
            int recNum = ((IRecord)self.Parent).RecNum + 1;
            if (value == ("ID" + recNum.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)))
            {
                self.SendInvalidError(
                    CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_SITESLIST_INVALID_DESC_SITE_EQ_SELF);
                return false;
            }

            IRecSet idRecSet = (IRecSet)self.GetIntraTopSetRecord(
                "Sites").GetChild(
                "SitesListItems");
            // recNum is reused as the highest existing site number: with 4 records the last RecNum
            // is 3, so ID1 to ID4 pass and ID5 fails.
            recNum = idRecSet[idRecSet.Count() - 1].RecNum + 1;

                // The list default skips the range check; any other value is parsed as an integer
                // from its third character on.
                if (value != ((IListField)self).Default && int.Parse(value.Substring(2), System.Globalization.NumberFormatInfo.InvariantInfo) >
                recNum)
            {
                self.SendInvalidError(
                    CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_SITESLIST_INVALID_DESC_EXCEED_LIMIT);
                return false;
            }
            return true;
        }
        #endregion
    }
}
