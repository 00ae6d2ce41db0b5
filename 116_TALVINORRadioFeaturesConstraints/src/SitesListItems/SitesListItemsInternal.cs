/*
 * Validates the value chosen in any of the six neighbour ID list fields of a SitesListItems
 * record. A record may not name itself, and a non-default value may not point past the last site
 * record. Each failure sends its own error code before returning false.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.SitesListItems
{
    [ConstraintSettingClass("SitesListItems", ConstraintLevel.Internal)]
    public static class SitesListItemsInternal
    {
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID1")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID2")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID3")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID4")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID5")]
        [HostNode("Valid_ItemValue", "LRNS_LCPRPTNBSTID6")]
        public static bool Neighbor1_ValidItemValue(INode self, string value)
        {
            // Values take the form "ID" followed by RecNum + 1, so record 0 is ID1, and record 2
            // rejects "ID3".
            int selfCallIdNum = self.Parent.Cast<IRecord>().RecNum + 1;

            if (value == ("ID" + selfCallIdNum.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)))
            {
                self.SendInvalidError((CPSErrorCodes)207800101);
                return false;
            }

            IRecSet sitesSet = self.GetIntraTopSetRecord("Sites").GetChildNotNull<IRecSet>("SitesListItems");
            int callIdMaxNum = sitesSet[Enumerable.Count<IRecord>(sitesSet) - 1].RecNum + 1;
            // The default value is exempt. Otherwise the digits after the two-character prefix are
            // parsed: with last RecNum 3 the maximum is 4, so ID5 fails. Int32.Parse throws if
            // those characters are not an integer.
            if (value != self.Cast<IListField>().Default && Int32.Parse(value.Substring(2), System.Globalization.NumberFormatInfo.InvariantInfo) > callIdMaxNum)
            {
                self.SendInvalidError((CPSErrorCodes)207800102);
                return false;
            }

            return true;
        }
    }
}
