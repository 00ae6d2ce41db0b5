/*
 * Set-adding context that holds the available voice announcements and the ones selected from them;
 * neither property raises change events.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddVAContext : AddSetsContext
    {
        public ObservableCollection<VoiceAnnouncement> VACollection { get; set; }

        public ObservableCollection<VoiceAnnouncement> SelectedVAs { get; set; }
    }
}
