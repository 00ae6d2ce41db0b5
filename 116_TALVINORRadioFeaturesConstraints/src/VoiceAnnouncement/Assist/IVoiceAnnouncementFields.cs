namespace TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist
{
    using BL.Core.Interface;

    /// <summary>
    /// What the constraints read through VoiceAnnouncementFields.
    /// </summary>
    internal interface IVoiceAnnouncementFields
    {
        IRecSet GetListItems();
        string GetAnnouncementType();
        string GetVoiceControlPriority();
    }
}
