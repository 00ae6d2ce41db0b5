/*
 * Dialog context that pairs the radios needing an IP program system with the available systems and
 * the systems picked. Each setter ignores assignment of the same reference. Radios and
 * IPProgramSystems stay silent while IsLoading is set, whereas SelectedIPProgramSystems always
 * raises its change notification.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Wrapper to store the selected radios for import program config.
    /// </summary>
    public class SelectIPProgramSystemContext : ContextBase
    {
        public SelectIPProgramSystemContext()
        {
            // Only the selection is created here, so it starts empty, while Radios and
            // IPProgramSystems stay null until assigned.
            this.selectedIPProgramSystems = new ObservableCollection<IPProgramSystem>();
        }

        /// <summary>
        /// Holding the radios which need to select the ip program system.
        /// </summary>
        private ObservableCollection<RadioBase> radios;
        public ObservableCollection<RadioBase> Radios
        {
            get
            {
                return this.radios;
            }
            set
            {
                if (value != this.radios)
                {
                    this.radios = value;
                    if (!this.IsLoading) this.RaisePropertyChanged("Radios");
                }
            }
        }

        /// <summary>
        /// Holding the selected ip program systems
        /// </summary>
        private ObservableCollection<IPProgramSystem> selectedIPProgramSystems;
        public ObservableCollection<IPProgramSystem> SelectedIPProgramSystems
        {
            get
            {
                return this.selectedIPProgramSystems;
            }
            set
            {
                if (value != this.selectedIPProgramSystems)
                {
                    this.selectedIPProgramSystems = value;
                    // Raised even during loading, unlike the other two properties.
                    this.RaisePropertyChanged("SelectedIPProgramSystems");
                }
            }
        }

        /// <summary>
        /// Holding the ipProgramSystems.
        /// </summary>
        private ICollectionView ipProgramSystems;
        /// <summary>
        /// Held as an ICollectionView rather than a plain list, so bindings work through the view's
        /// current-item, sort and filter support.
        /// </summary>
        public ICollectionView IPProgramSystems
        {
            get
            {
                return this.ipProgramSystems;
            }
            set
            {
                if (value != this.ipProgramSystems)
                {
                    this.ipProgramSystems = value;
                    if (!this.IsLoading) this.RaisePropertyChanged("IPProgramSystems");
                }
            }
        }
    }
}
