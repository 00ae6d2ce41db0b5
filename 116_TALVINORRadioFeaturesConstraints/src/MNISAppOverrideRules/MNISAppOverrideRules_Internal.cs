/*
 * Enforces that no two override rules in the same record set share the same pair of port type and
 * UDP port. Both validators gather the type-plus-port keys of every other record, build the key
 * for the node being checked, and fail with the same duplicate error on a match. One runs when a
 * port changes and the other when a port type item is proposed, so either edit is checked against
 * the current values of the rest.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.MNISAppOverrideRules
{
    [ConstraintSettingClass("MNISAppOverrideRules", ConstraintLevel.Internal)]
    public static class MNISAppOverrideRules_Internal
    {
        [HostNode(NodeMission.Valid, Nodes.MNISAOR_UDP_PORT)]
        public static bool MNISAOR_UDP_PORT_Valid(INode self)
        {
            // The field's parent is its record and the record's parent is the rule set, so this
            // climbs two levels to reach every sibling rule.
            var recSet = self.Parent.Parent as IRecSet;
            var compare = new List<string>();
            var portType = string.Empty;
            var port = string.Empty;

            foreach (var record in recSet)
            {
                // Records are skipped by comparing their port field with this node, so the rule
                // being validated is never compared with itself.
                if (!(record.GetField(Nodes.MNISAOR_UDP_PORT)).Equals(self))
                {
                    portType = (record.GetField(Nodes.MNISAOR_PORT_TYPE) as IListField).Value;
                    port = (record.GetField(Nodes.MNISAOR_UDP_PORT) as IIntegerField).Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                    // A key is the type text followed by the port digits, e.g. type "UDP" with
                    // port 4001 gives "UDP4001". Digits use invariant formatting, and keys already
                    // present are not added twice.
                    if (!compare.Contains(portType + port))
                    {
                        compare.Add(portType + port);
                    }
                }
            }

            portType = (self.GetSibling(Nodes.MNISAOR_PORT_TYPE) as IListField).Value;
            port = (self as IIntegerField).Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

            if (compare.Contains(portType + port))
            {
                self.SendInvalidError(CPSErrorCodes.MNISAOR_UDP_PORT_SAME_CONTENT);
                return false;
            }

            return true;
        }


        [HostNode(NodeMission.Valid_ItemValue, Nodes.MNISAOR_PORT_TYPE)]
        public static bool MNISAOR_PORT_TYPE_Valid(INode self, string itemValue)
        {
            var recSet = self.Parent.Parent as IRecSet;
            var compare = new List<string>();
            var portType = string.Empty;
            var port = string.Empty;

            foreach (var record in recSet)
            {
                if (!(record.GetField(Nodes.MNISAOR_PORT_TYPE)).Equals(self))
                {
                    portType = (record.GetField(Nodes.MNISAOR_PORT_TYPE) as IListField).Value;
                    port = (record.GetField(Nodes.MNISAOR_UDP_PORT) as IIntegerField).Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                    if (!compare.Contains(portType + port))
                    {
                        compare.Add(portType + port);
                    }
                }
            }

            // The proposed item value is used instead of the stored type, so the candidate type is
            // tested against the other rules.
            portType = itemValue;
            port = (self.GetSibling(Nodes.MNISAOR_UDP_PORT) as IIntegerField).Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

            if (compare.Contains(portType + port))
            {
                self.SendInvalidError(CPSErrorCodes.MNISAOR_UDP_PORT_SAME_CONTENT);
                return false;
            }

            return true;
        }
    }
}
