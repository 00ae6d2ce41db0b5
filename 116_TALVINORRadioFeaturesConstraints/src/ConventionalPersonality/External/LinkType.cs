/*
 * Ties conventional personality fields to the link type read from the link establishment settings,
 * using paired Editable and Valid rules. CP_SYSTEMCONTROLLERMODE is editable only for an MSPEER
 * link, and its Valid rule rejects a non-default value under any other non-empty link type, so a
 * locked field must stay at its default. CP_MLTSTSLTEN follows the same pattern and is locked to
 * its default for a SINGLESITE link. A record-level check reports an error message on conventional
 * repeater channels whose link type is neither MSCONTROLLER nor MSPEER.
 */
using BL.Core.Interface;

using Pritatro.Common.LegacyCustomException;

using Pritatro.CommonCPS.Server.CommonDBConstants;

using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass(ConstraintGroup.ConventionalPersonality, ConstraintLevel.External)]
    public static class LinkType
    {

        [HostNode("Editable", "CP_SYSTEMCONTROLLERMODE")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.Matrix)]
        public static bool SystemControllerMode_Editable(INode self)
        {
            string linkType = self.CreateLinkEstablishmentFields().GetLinkType();
            // A null or empty link type leaves the field editable; only a known type other than
            // MSPEER locks it.
            if (!string.IsNullOrEmpty(linkType))
            {
                KeyValuePair<string, int?> item = MTST_REPEATERTYPE_Lov.MSPEER;
                return item.Key.EqualsOrdinal(linkType);
            }
            return true;
        }

        [HostNode("Valid", "CP_SYSTEMCONTROLLERMODE")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.Matrix)]
        public static bool SystemControllerMode_Valid(INode self)
        {
            IBoolField field = self.Cast<IBoolField>();
            string linkType = self.CreateLinkEstablishmentFields().GetLinkType();
            if (!string.IsNullOrEmpty(linkType))
            {
                KeyValuePair<string, int?> item = MTST_REPEATERTYPE_Lov.MSPEER;
                // Example: under a SINGLESITE link, a value changed from its default fails with
                // Relation202002502, while the same value under MSPEER passes.
                if (item.Key.NotEqualsOrdinal(linkType) && field.Value != field.DefaultOriginal)
                {
                    self.SendInvalidError(CPSErrorCodes.Relation202002502);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Editable", "CP_MLTSTSLTEN")]
        [ReferSet("LinkEstablishment")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Editable(INode self)
        {
            string linkType = self.CreateLinkEstablishmentFields().GetLinkType();
            KeyValuePair<string, int?> item = MTST_REPEATERTYPE_Lov.SINGLESITE;
            return item.Key.NotEqualsOrdinal(linkType);
        }

        [HostNode("Valid_ItemValue", "CP_MLTSTSLTEN")]
        [ReferSet("LinkEstablishment")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Valid(INode self, string inputValue)
        {
            IListField field = self.Cast<IListField>();
            string linkType = self.CreateLinkEstablishmentFields().GetLinkType();
            KeyValuePair<string, int?> item = MTST_REPEATERTYPE_Lov.SINGLESITE;
            // While the link is SINGLESITE, any item other than the field's original default is
            // rejected; other link types accept every item.
            if (item.Key.EqualsOrdinal(linkType) && inputValue.NotEqualsOrdinal(field.DefaultOriginal))
            {
                self.SendInvalidError(CPSErrorCodes.Relation202002401);
                return false;
            }
            return true;
        }


        [HostNode("Valid", "Record")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.Matrix)]
        [ConsException(Source = ConsExceptionType.ConventionalMode)]
        public static bool RepeaterConventionalPersonality_ChannelTypeForLinkTypeCheck(INode node)
        {
            // Only conventional repeater channels are checked, and an empty link type leaves any
            // message already registered on the node untouched.
            if (node.Cast<IRecord>().IsChannelATypeOf(ChannelTypes.ConventionalRepeater))
            {
                string linkType = node.CreateLinkEstablishmentFields().GetLinkType();
                var repeaterTypeSet = MTST_REPEATERTYPE_Lov.MSCONTROLLER;
                var msPeerSet = MTST_REPEATERTYPE_Lov.MSPEER;
                if (!string.IsNullOrEmpty(linkType))
                {
                    // The problem is registered as an error message on the node instead of failing
                    // validation, and a later accepted link type unregisters it. The method
                    // returns true in every case.
                    if (linkType.NotEqualsOrdinal(repeaterTypeSet.Key) && linkType.NotEqualsOrdinal(msPeerSet.Key))
                    {
                        node.RegisterConcreteMessage(MessageLevel.Error, CPSErrorCodes.Relation202030001);
                    }
                    else
                    {
                        node.UnRegisterConcreteMessage();
                    }
                }
            }
            return true;
        }
    }
}
