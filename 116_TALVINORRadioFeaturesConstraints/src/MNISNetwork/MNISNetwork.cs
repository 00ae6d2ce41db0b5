/*
 * Holds the MNIS network constraints. The external class ties the set's applicability to the
 * shared MNIS enable check and forbids the voice listener port from equalling the audio receive
 * port in the first bridge settings record. The internal class gates the data server port on its
 * enable flag and keeps two groups of port fields distinct within one record through a shared
 * comparison helper. The TMS port belongs to both groups, so editing it runs both checks.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.MNISNetwork
{
    [ConstraintSettingClass("MNISNetwork", ConstraintLevel.External)]
    public static class MNISNetwork_External
    {
        [HostNode(NodeMission.PackPBAUsed, "RecSet")]
        [ReferSet("MNISSystem", Optional = true)]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XLS)]
        public static bool MNISNetwork_Applicable(INode self)
        {
            return FieldValueRelatedUtil.MNISEnable(self);
        }

        [HostNode(NodeMission.Valid, Nodes.MNISNW_VOICE_LISTENER_UDP_PORT)]
        [ReferSet(ReferSets.BridgeSettings)]
        public static bool MNISNW_VOICE_LISTENER_UDP_PORT_Valid(INode self)
        {
            var fieldValue = (self as IIntegerField).Value;
            // Only the first bridge settings record is consulted, and the set is declared as a
            // required reference here.
            var bridgeSettings = self.GetRecSetOfTopLevel(ReferSets.BridgeSettings)[0];
            var VRCAudioPorField = bridgeSettings.GetField(Nodes.VRC_AUDIO_RECEIVE_PORT) as IIntegerField;

            if (fieldValue == VRCAudioPorField.Value)
            {
                self.SendInvalidError(CPSErrorCodes.MNISNW_VOICE_LISTENER_UDP_PORT);
                return false;
            }

            return true;
        }
    }

    [ConstraintSettingClass("MNISNetwork", ConstraintLevel.Internal)]
    public static class MNISNetwork_Internal
    {
        [HostNode(NodeMission.Editable, Nodes.MNISNW_XCMP_DATA_SERVER_PORT)]
        public static bool MNISNW_XCMP_DATA_SERVER_PORT_Editable(INode self)
        {
            // When the sibling data enable flag is false, the data server port cannot be edited.
            var packetTrace = self.GetSibling(Nodes.MNISNW_XCMP_DATA_ENABLE_FLAG) as IBoolField;
            return packetTrace.Value;
        }

        [HostNode(NodeMission.Valid, Nodes.MNISNW_LRRP_SERVER_PORT)]
        [HostNode(NodeMission.Valid, Nodes.MNISNW_XCMP_DATA_SERVER_PORT)]
        [HostNode(NodeMission.Valid, Nodes.MNISNW_TMS_UDP_PORT_ID)]

        public static bool MNISNW_LRRP_SERVER_PORT_Valid(INode self)
        {
            var fields = new string[] { Nodes.MNISNW_LRRP_SERVER_PORT, Nodes.MNISNW_XCMP_DATA_SERVER_PORT, Nodes.MNISNW_TMS_UDP_PORT_ID };
            // The node's own name is passed in, so the helper compares that field against the
            // other two names in the list.
            var result = CheckIntFieldValueIsDifferent(self.Name, fields, self.Parent as IRecord);
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.ValueDuplicated_MNISNW_LRRP_UDP_PORT_ID);
            }
            return result;
        }

        [HostNode(NodeMission.Valid, Nodes.MNISNW_TMS_UDP_PORT_ID)]
        [HostNode(NodeMission.Valid, Nodes.MNISNW_BM_UDP_PORT_ID)]
        [HostNode(NodeMission.Valid, Nodes.MNISNW_TELEMETRY_UDP_PORT_ID)]
        public static bool MNISNW_TELEMETRY_UDP_PORT_ID_Valid(INode self)
        {
            var fields = new string[] { Nodes.MNISNW_TELEMETRY_UDP_PORT_ID, Nodes.MNISNW_BM_UDP_PORT_ID, Nodes.MNISNW_TMS_UDP_PORT_ID };
            var result = CheckIntFieldValueIsDifferent(self.Name, fields, self.Parent as IRecord);
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.ValueDuplicated_MNISNW_TELEMETRY_UDP_PORT_ID);
            }
            return result;
        }

        /// <summary>
        /// Returns false as soon as the field named by self holds the same integer as any other
        /// listed field in the record, e.g. LRRP 4001 against XCMP 4001. It needs at least two
        /// names and throws otherwise, and it throws if any named child is not an integer field.
        /// </summary>
        private static bool CheckIntFieldValueIsDifferent(string self, string[] fields, IRecord record)
        {
            if (fields.Length < 2)
            {
                throw new Exception("not enough fields");
            }

            var checks = fields.Where(f => f != self).ToList();
            var selfField = Convert<IIntegerField>(record.GetChild(self));
            foreach (var check in checks)
            {
                var checkValueField = Convert<IIntegerField>(record.GetChild(check));
                if (selfField.Value == checkValueField.Value)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Generic type check that casts through object and throws an incompatible-field exception
        /// when the node is not of the requested type.
        /// </summary>
        private static T Convert<T>(INode field)
        {
            if (field is T)
            {
                return (T)(object)field;
            }
            throw new Exception("incompatible field");
        }
    }
}
