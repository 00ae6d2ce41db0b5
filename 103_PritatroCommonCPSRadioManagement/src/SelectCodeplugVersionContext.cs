/*
 * Backs a choice of codeplug version: a list of codeplug strings, the one selected, a maximum
 * version, the radios involved and a separate CodeplugVersion string. Codeplugs and
 * SelectedCodeplug notify on each change without regard to IsLoading, while MaxCodeplugVersion,
 * Radios and CodeplugVersion change silently.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.ObjectModel;

    public class SelectCodeplugVersionContext : ContextBase
    {
        /// <summary>
        /// The codeplugs
        /// </summary>
        private ObservableCollection<string> codeplugs;

        private string selectedCodeplug;

        private string maxCodeplugVersion;

        /// <summary>
        /// Gets or sets the codeplugs.
        /// </summary>
        /// <value>
        /// The codeplugs.
        /// </value>
        public ObservableCollection<string> Codeplugs
        {
            get
            {
                return this.codeplugs;
            }

            set
            {
                // Compares the collection by reference; items added to the same collection raise
                // that collection's own events, not this property's.
                if (value != this.codeplugs)
                {
                    this.codeplugs = value;

                    this.RaisePropertyChanged("Codeplugs");
                }
            }
        }

        public string SelectedCodeplug
        {
            get
            {
                return this.selectedCodeplug;
            }
            set
            {
                if (value != this.selectedCodeplug)
                {
                    this.selectedCodeplug = value;
                    this.RaisePropertyChanged("SelectedCodeplug");
                }
            }
        }

        public string MaxCodeplugVersion
        {
            get
            {
                return this.maxCodeplugVersion;
            }
            set
            {
                // No notification is raised here, unlike the two properties above.
                if (value != this.maxCodeplugVersion)
                {
                    this.maxCodeplugVersion = value;
                }
            }
        }

        public ObservableCollection<RadioBase> Radios{ get; set; }

        /// <summary>
        /// Kept apart from SelectedCodeplug; nothing in this class keeps the two in step.
        /// </summary>
        public string CodeplugVersion { get; set; }
    }
}
