/*
 * Shows a Radio and its codeplugs as a detail view that is mostly read-only. Alias and
 * last-programmed date come from the working codeplug, and firmware and codeplug versions come
 * from the current one; each reads as null when that codeplug is absent. Flash code is read only
 * for APX codeplugs and CFS only for Matrix codeplugs. The visibility flags combine the model
 * number, codeplug state and the feature-option collections. The job list, selected job,
 * configuration name and feature collections can be set and raise change notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RadioDetails : UIModelBase
    {
        private HistoricalJob selectedHistoricalJob;
        private ObservableCollection<FeatureOptionStatus> radioFeatureOptionStatus;
        private ObservableCollection<FeatureOptionStatus> extendedRadioFeatureOptionStatus;
        private String configurationName;

        /// <summary>
        /// The radio is stored as given and can't be replaced from outside. SerialNumber,
        /// ModelNumber, Comments and the visibility flags dereference it directly, so it must not
        /// be null.
        /// </summary>
        public RadioDetails(Radio radio)
        {
            Radio = radio;
        }

        /// <summary>
        /// Provides the Radio associated with the current details
        /// </summary>
        public Radio Radio { get; private set; }

        /// <summary>
        /// Selected historical job
        /// When set, none of the other data will be valid in 
        /// the radio details
        /// </summary>
        public HistoricalJob SelectedHistoricalJob
        {
            get { return this.selectedHistoricalJob; }
            set
            {
                if (value != this.selectedHistoricalJob)
                {
                    this.selectedHistoricalJob = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectedHistoricalJob");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the radio alias
        /// </summary>
        public string RadioAlias
        {
            get
            {
                if (WorkingCodeplug == null)
                {
                    return null;
                }
                else
                {
                    return WorkingCodeplug.RadioAlias;
                }
            }
        }

        /// <summary>
        /// Gets the Serial Number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return Radio.SerialNumber;
            }
        }

        /// <summary>
        /// Gets the last programmed date
        /// </summary>
        public DateTime? LastProgrammedDate
        {
            get
            {
                if (WorkingCodeplug == null)
                {
                    return null;
                }
                else
                {
                    return Utility.ServerDateTimeToUI(this.WorkingCodeplug.LastProgrammedDate);
                }
            }
        }

        /// <summary>
        /// Gets the Radio software version
        /// </summary>
        public string RadioSoftwareVersion
        {
            get
            {
                if (CurrentCodeplug == null)
                {
                    return null;
                }
                else
                {
                    return CurrentCodeplug.FirmwareVersion;
                }
            }
        }

        /// <summary>
        /// Gets the Radio codeplug version
        /// </summary>
        public string RadioCodeplugVersion
        {
            get
            {
                if (CurrentCodeplug == null)
                {
                    return null;
                }
                else
                {
                    return CurrentCodeplug.CodeplugVersion;
                }
            }
        }
        /// <summary>
        /// Gets the Radio (Astro Current codeplug version)Flash code
        /// </summary>
        public byte[] RadioFlashCode
        {
            get
            {
                // `is` binds tighter than `==`, so this branch runs for anything that is not an
                // APXCodeplug, including a null current codeplug, and returns null.
                if (CurrentCodeplug is APXCodeplug == false)
                {
                    return null;
                }
                else
                {
                    return ((APXCodeplug)CurrentCodeplug).AstroPurchasedFlashCode;
                }
            }
        }
        /// <summary>
        /// Gets the Radio Matrix codeplug version CFS.
        /// </summary>
        public string RadioCFS
        {
            get
            {
                // The same test for MatrixCodeplug; CFS itself is read through the base Codeplug
                // type.
                if (CurrentCodeplug is MatrixCodeplug == false)
                {
                    return null;
                }
                else
                {
                    return CurrentCodeplug.CFS;
                }
            }
        }

        /// <summary>
        /// Gets the Model Number
        /// </summary>
        public string ModelNumber
        {
            get
            {
                return Radio.ModelNumber;
            }
        }

        public override string Comments
        {
            get 
            {
                return Radio.Comments; 
            }
        }

        public string ConfigurationName
        {
            get
            {
                return configurationName;
            }
            // Raises the notification even while loading, unlike SelectedHistoricalJob.
            set
            {
                if (configurationName != value)
                {
                    configurationName = value;
                    RaisePropertyChanged("ConfigurationName");
                }
            }
        }

        /// <summary>
        /// True only for a radio with a model number whose current codeplug has no template UUID
        /// and whose work mode is Read. It is virtual so derived details can change the rule.
        /// </summary>
        public virtual Boolean IsRadioInfoVisible
        {
            get
            {
                if (!string.IsNullOrEmpty(Radio.ModelNumber) && Radio.CurrentCodeplug != null)
                {
                    return (!Radio.CurrentCodeplug.TemplateUuid.HasValue) && Radio.WorkMode == WorkMode.Read;
                }
                return false;
            }
        }

        /// <summary>
        /// Needs a working codeplug tied to a configuration UUID and at least one feature option.
        /// Setting RadioFeatureOptionStatus raises only its own name, so this class sends no
        /// notification for this flag when the collection changes.
        /// </summary>
        public Boolean IsFeatureSetVisible
        {
            get
            {
                if (!string.IsNullOrEmpty(Radio.ModelNumber) &&
                    Radio.WorkingCodeplug != null)
                {
                    return Radio.WorkingCodeplug.ConfigurationUuid.HasValue && RadioFeatureOptionStatus != null && RadioFeatureOptionStatus.Any();
                }
                return false;
            }
        }

        /// <summary>
        /// Same rule, applied to the extended feature collection.
        /// </summary>
        public Boolean IsExtendedFeatureSetVisible
        {
            get
            {
                if (!string.IsNullOrEmpty(Radio.ModelNumber) &&
                    Radio.WorkingCodeplug != null)
                {
                    return Radio.WorkingCodeplug.ConfigurationUuid.HasValue && ExtendedRadioFeatureOptionStatus != null && ExtendedRadioFeatureOptionStatus.Any();
                }
                return false;
            }
        }

        public ProductFamily ProductFamily
        {
            // A null product family maps to ProductFamily.UNKNOWN; this avoids casting a null
            // nullable, which would throw.
            get { return Radio.ProductFamily.HasValue ? (ProductFamily)Radio.ProductFamily : ProductFamily.UNKNOWN; }
        }

        public ObservableCollection<HistoricalJob> HistoricalJobs
        {
            get
            {
                return allJobs;
            }

            // Null is ignored, so once a list is set it can be replaced but not cleared to null.
            set
            {
                if (value != null)
                {
                    allJobs = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HistoricalJobs");
                    }
                }
            }
        }

        public ObservableCollection<FeatureOptionStatus> RadioFeatureOptionStatus
        {
            get { return radioFeatureOptionStatus; }
            set
            {
                if (radioFeatureOptionStatus != value)
                {
                    radioFeatureOptionStatus = value;
                    RaisePropertyChanged("RadioFeatureOptionStatus");
                }
            }
        }

        public ObservableCollection<FeatureOptionStatus> ExtendedRadioFeatureOptionStatus
        {
            get { return extendedRadioFeatureOptionStatus; }
            set
            {
                if (extendedRadioFeatureOptionStatus != value)
                {
                    extendedRadioFeatureOptionStatus = value;
                    RaisePropertyChanged("ExtendedRadioFeatureOptionStatus");
                }
            }
        }

        public Int64 RadioUIChangeIndicator { get; set; }

        /// <summary>
        /// Backing store for HistoricalJobs; it stays null until a non-null list is assigned.
        /// </summary>
        private ObservableCollection<HistoricalJob> allJobs { get; set; }

        /// <summary>
        /// Reads through to the radio on every access, so it always reflects the radio's codeplug
        /// at the moment of reading.
        /// </summary>
        protected Codeplug CurrentCodeplug
        {
            get
            {
                return Radio.CurrentCodeplug;
            }
        }
        protected Codeplug WorkingCodeplug
        {
            get
            {
                return Radio.WorkingCodeplug;
            }
        }
    }
}
