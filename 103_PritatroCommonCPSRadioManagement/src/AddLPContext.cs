/*
 * Set-adding context for language packs: one collection lists the available packs and another
 * holds the selected ones, each item a simple row of strings.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddLPContext : AddSetsContext
    {
        /// <summary>
        /// Row model with plain auto-properties, so editing a field raises no change notification.
        /// </summary>
        public class LanguagePackItems : UIModelBase
        {
            public string Name { get; set; }
            public string Id { get; set; }
            public string Version { get; set; }
            public string Size { get; set; }
        }

        public ObservableCollection<LanguagePackItems> LPCollection { get; set; }
        public ObservableCollection<LanguagePackItems> SelectedLPs { get; set; }
    }
}
