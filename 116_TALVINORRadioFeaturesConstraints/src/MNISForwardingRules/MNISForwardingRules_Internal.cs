/*
 * Validates a forwarding-rule record as a whole by requiring that its combination of port type,
 * UDP port and host IP differs from every other record in its set. The first match raises the
 * duplicate error and stops the scan.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using System;

namespace TALVINOR.RadioFeatures.Constraints.MNISForwardingRules
{
    [ConstraintSettingClass("MNISForwardingRules", ConstraintLevel.Internal)]
    public static class MNISForwardingRules_Internal
    {
        [HostNode(NodeMission.Valid, Nodes.Record)]
        public static bool MNISFWDR_Record_Valid(INode self)
        {
            var record = self as IRecord;
            var recSet = self.Parent as IRecSet;
            var portType = (record.GetField(Nodes.MNISFWDR_PORT_TYPE) as IListField).Value.ToString();
            var port = (record.GetField(Nodes.MNISFWDR_UDP_PORT) as IIntegerField).Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            var hostIP = (record.GetField(Nodes.MNISFWDR_HOST_IP) as IStrField).Value;
            // The three parts are joined into one key and compared ordinally, so host IP text must
            // match exactly, including case and spacing, for two rules to count as duplicates.
            var given = portType + port + hostIP;
            var left = string.Empty;
            foreach (var rec in recSet)
            {
                // Reference comparison skips only the record under validation.
                if (rec == record)
                {
                    continue;
                }
                portType = (rec.GetField(Nodes.MNISFWDR_PORT_TYPE) as IListField).Value.ToString();
                port = (rec.GetField(Nodes.MNISFWDR_UDP_PORT) as IIntegerField).Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                hostIP = (rec.GetField(Nodes.MNISFWDR_HOST_IP) as IStrField).Value;
                left = portType + port + hostIP;
                if (given.Equals(left, StringComparison.Ordinal))
                {
                    self.SendInvalidError(CPSErrorCodes.MNISFWDR_UDP_PORT_SAME_CONTENT);
                    return false;
                }
            }

            return true;
        }
    }
}
