namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist;

    /// <summary>
    /// Gives a constraint the reader of the VoiceAnnouncement fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IVoiceAnnouncementFields CreateVoiceAnnouncementFields(this INode self) => new VoiceAnnouncementFields(self);
    }
}
