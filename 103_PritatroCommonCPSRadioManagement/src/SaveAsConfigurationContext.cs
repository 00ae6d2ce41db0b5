/*
 * Holds the state of a save-as dialog: the new configuration name, whether to delete the previous
 * configuration, the radio list and the selected radios. It also carries a few result flags and
 * the resulting Configuration. The name, auto-delete flag and collections raise change
 * notifications; the flags and Configuration do not.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SaveAsConfigurationContext : ContextBase
    {
        public SaveAsConfigurationContext()
            : base()
        {
            // SelectedRadios starts as an empty collection, while Radios stays null until a caller
            // assigns it.
            this.selectedRadios = new ObservableCollection<RadioBase>();
            // The dialog counts as cancelled until something sets this to false, so closing it
            // without confirming keeps it true.
            this.IsCanclled = true;
        }
        private string newConfigurationName;
        /// <summary>
        /// Previous-configuration deletion is on unless the user clears it.
        /// </summary>
        private bool isAutoDeletePreviousConfiguration = true;
        private ObservableCollection<RadioBase> radios;
        public string NewConfigurationName
        {
            get
            {
                return this.newConfigurationName;
            }
            set
            {
                if (this.newConfigurationName != value)
                {
                    this.newConfigurationName = value;
                    this.RaisePropertyChanged("NewConfigurationName");
                }
            }
        }

        public bool IsAutoDeletePreviousConfiguration
        {
            get
            {
                return this.isAutoDeletePreviousConfiguration;
            }
            set
            {
                if (this.isAutoDeletePreviousConfiguration != value)
                {
                    this.isAutoDeletePreviousConfiguration = value;
                    this.RaisePropertyChanged("IsAutoDeletePreviousConfiguration");
                }
            }
        }

        public ObservableCollection<RadioBase> Radios
        {
            get { return radios; }
            set
            {
                if (radios != value)
                {
                    radios = value;
                    RaisePropertyChanged("Radios");
                }
            }
        }

        private ObservableCollection<RadioBase> selectedRadios;
        public ObservableCollection<RadioBase> SelectedRadios
        {
            get { return selectedRadios; }
            set
            {
                if (selectedRadios != value)
                {
                    selectedRadios = value;
                    RaisePropertyChanged("SelectedRadios");
                }
            }
        }

        /// <summary>
        /// A flag indicating to check if the command is completed
        /// </summary>
        public bool IsCommandCompleted;

        /// <summary>
        /// IsCommandCompleted and this flag are public fields, not properties, so writing them
        /// raises no change notification. This one starts true, while IsCommandCompleted starts
        /// false.
        /// </summary>
        public bool IsConfigurationValidToApply = true;

        public bool IsCanclled { get; set; }

        public Configuration Configuration { get; set; }
    }
}
