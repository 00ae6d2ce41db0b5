namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// The link type (MTST_REPEATERTYPE) of the radio's link establishment, read from the first
    /// record of the top-level LinkEstablishment set; null where the codeplug has none.
    /// </summary>
    internal class LinkEstablishmentFields
    {
        private readonly INode _self;

        public LinkEstablishmentFields(INode self)
        {
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ArgumentNull, nameof(self));
        }

        public string GetLinkType()
        {
            return (_self.GetFirstRecordOfTopLevel("LinkEstablishment")?.GetChild(LinkEstablishmentSet.LinkType) as IListField)?.Value;
        }
    }
}
