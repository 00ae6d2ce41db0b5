namespace TALVINOR.RadioFeatures.Constraints.Accessories.Assist
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// The audio types of the radio's accessories, read from the first record of the top-level
    /// Accessories set.
    /// </summary>
    internal class AccessoriesFields
    {
        private readonly INode _self;

        public AccessoriesFields(INode self)
        {
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ArgumentNull, nameof(self));
        }

        /// <summary>
        /// The repeater audio type (BR_RPTRAUDIOTYPE).
        /// </summary>
        public string GetAudioType()
        {
            return _self.GetFirstRecordOfTopLevel("Accessories").GetChildNotNull<IListField>(AccessoriesSet.AudioType).Value;
        }

        /// <summary>
        /// The RX audio type (AC_RXAUDTYP).
        /// </summary>
        public string GetRxAudioType()
        {
            return _self.GetFirstRecordOfTopLevel("Accessories").GetChildNotNull<IListField>(AccessoriesSet.RXAudioType).Value;
        }
    }
}
