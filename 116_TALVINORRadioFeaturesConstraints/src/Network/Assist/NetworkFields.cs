/*
 * Wraps a node and reads network settings from the first top-level Network record, which is looked
 * up once and then cached for the object's lifetime. Each property reads its child field afresh on
 * every access, so the values follow later edits.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;



namespace TALVINOR.RadioFeatures.Constraints.Network.Assist
{
    internal class NetworkFields : INetworkFields
    {
        private readonly INode _self;
        public NetworkFields(INode self)
        {
            // A null node throws LegacyCommonException with ArgumentNull at construction, rather
            // than failing at the first property read.
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ArgumentNull, nameof(self));
        }

        private IRecord _network;
        /// <summary>
        /// The lookup happens on first use, not in the constructor.
        /// </summary>
        private IRecord Network => _network ?? (_network = _self.GetFirstRecordOfTopLevel("Network"));

        public int CAINetworkValue => Network.GetChildNotNull<IIntegerField>("NETSET_CAINETID_CPS").Value;

        public bool PermanentDiscoverable => Network.GetChildNotNull<IBoolField>("SURC_BTPERMANENTDISCOVERABLEENABLE").IsBoolFieldEnabled();

        public string RadioIP => Network.GetChildNotNull<IStrField>("NETSET_RDIPADDR_CPS").Value;
        public string EthernetIP => Network.GetChildNotNull<IStrField>("MTST_MTSTETHNTIP").Value;
        public string GatewayIP => Network.GetChildNotNull<IStrField>("MTST_MTSTGTWYIP").Value;
        public string GatewayNetmask => Network.GetChildNotNull<IStrField>("MTST_MTSTSUBMASK").Value;
        public bool DHCP => Network.GetChildNotNull<IBoolField>("MTST_MTSTDHCPEN").IsBoolFieldEnabled();
    }
}
