/*
 * Reads voice-announcement settings for a node. The first record of the top-level
 * VoiceAnnouncement record set is looked up on first use and cached. The announcement list and two
 * list-field values are then read from that record's children. When the record or a child is
 * absent, the list getter yields null and the value getters yield an empty string.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist
{
    internal class VoiceAnnouncementFields : IVoiceAnnouncementFields
    {
        private readonly INode _self;
        private IRecord _voiceAnnouncement;
        /// <summary>
        /// Only a non-null lookup is kept, so while the record set or its first record is missing,
        /// every access repeats the lookup.
        /// </summary>
        private IRecord VoiceAnnouncement => _voiceAnnouncement ?? (_voiceAnnouncement = _self.GetRecSetOfTopLevel("VoiceAnnouncement")?[0]);

        public VoiceAnnouncementFields(INode self)
        {
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ARGUMENT_NULL_EXCEPTION, nameof(self));
        }

        public IRecSet GetListItems()
        {
            return VoiceAnnouncement?.GetChild("VoiceAnnouncementListItems") as IRecSet;
        }

        public string GetAnnouncementType()
        {
            IListField field = VoiceAnnouncement?.GetChild("VAC_ANNOUNCEMENTTYPE") as IListField;
            if (field == null) return string.Empty;

            return field.Value;
        }

        public string GetVoiceControlPriority()
        {
            IListField listField = VoiceAnnouncement?.GetChild(NChRC.RC_VOICECONTROLPRIORITY) as IListField;
            if (listField == null) return string.Empty;

            return listField.Value;
        }
    }
}
