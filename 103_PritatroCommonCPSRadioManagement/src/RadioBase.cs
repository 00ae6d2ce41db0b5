/*
 * Wraps a RadioSummaryDTO as a bindable radio list item. Most properties read and write straight
 * through to the wrapped entity, normalise blank strings to empty, and raise a change notification
 * only when the stored value changes. A few values (language packs, voice files, job status) live
 * only in fields here, and several of those setters stay silent while IsLoading is set. Some
 * getters show the Not_Applicable resource text instead of entity data for certain product
 * families. Validation keeps per-field error strings and checks them with the base Validate, and
 * IsNewVersion compares the radio and job timestamps of another copy of the radio.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using System.Collections.ObjectModel;
using System.Collections;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// An item in the RadioListView
    /// </summary>
    /// 
    public abstract class RadioBase : EntityWrapper<RadioSummaryDTO>
    {
        /// <summary>
        /// Constructor to support code in Silverlight::UIModel.Copy()
        /// </summary>
        private RadioBase()
            : base(null)
        {
        }

        /// <summary>
        /// The entity becomes the backing store for most properties here. The device identifier is
        /// kept apart in a local field and is not written to the entity.
        /// </summary>
        protected RadioBase(string deviceIdentifier, RadioSummaryDTO radioSummaryEntity)
            : base(radioSummaryEntity)
        {
            this._deviceIdentifier = deviceIdentifier;
        }

        /// <summary>
        /// Holds the last Group built by CurentGroup. It is rebuilt on each read while an entity is
        /// present.
        /// </summary>
        Group _curGroup;
        /// <summary>
        /// Fields from here to _voiceFileList hold UI-side data that has no matching member on the
        /// entity, so it is lost when the entity is replaced.
        /// </summary>
        ObservableCollection<LanguageDetailInfo> _languagePacks;
        string _languagePacksInfo;
        string _lpFilesTotalSize;
        string _vaFiles;
        string _vaFilesTotalSize;
        ObservableCollection<VoiceDetailInfo> _voiceFileList;
        /// <summary>
        /// Changing it raises no notification.
        /// </summary>
        bool suppressIPConvert;
        UIJobStatus? _uiJobStatus;

        public string EditingField { get; set; }

        /// <summary>
        /// Every entity-backed property below goes through this accessor. It returns the wrapped
        /// entity from the base class, which is null only for the private constructor.
        /// </summary>
        protected RadioSummaryDTO RadioSummaryEntity { get { return Entity; } }

        /// <summary>
        /// Turns on/off IP to E.164 conversion.
        /// </summary>
        [CopyPasteIdentify(false)]
        public bool SuppressIPConvert
        {
            get
            {
                return this.suppressIPConvert;
            }
            set
            {
                // Assigning the same value is a no-op. No change notification is raised either
                // way.
                if (this.suppressIPConvert != value)
                {
                    this.suppressIPConvert = value;
                }
            }
        }

        /// <summary>
        /// The Product family of the radio.
        /// </summary>
        [CopyPasteIdentify(false)]
        public ProductFamily? ProductFamily
        {
            get
            {
                // The entity stores the family as a nullable int. A null int maps to a null
                // family, and any other number is cast to the enum without a range check.
                int? productFamily = RadioSummaryEntity.ProductFamily;
                return (productFamily == null) ? null : (ProductFamily)productFamily;
            }
            set
            {
                // Define comparable values
                var curValue = value ?? null;
                // Both sides are compared as nullable enums, so setting null when the entity
                // already holds null raises nothing. The value goes back to the entity as an int.
                var compValue = (ProductFamily?)RadioSummaryEntity.ProductFamily;
                if (curValue != compValue)
                {
                    RadioSummaryEntity.ProductFamily = (int?)value;
                    RaisePropertyChanged("ProductFamily");
                }
            }
        }
        bool _mismatchFlags;
        [CopyPasteIdentify(false)]
        public bool MismatchFlags
        {
            get
            {
                return _mismatchFlags;
            }
            set
            {
                // The flag is kept only in this object, not on the entity.
                if (value != _mismatchFlags)
                {
                    _mismatchFlags = value;
                    RaisePropertyChanged("MismatchFlags");
                }
            }
        }
        [CopyPasteIdentify(false)]
        public List<RadioFeatureSet> MismatchOptionList { get; set; }
        
        ObservableCollection<FeatureOptionStatus> radioFeatureSet;

        /// <summary>
        /// The UI Radio Feature set of the radio.
        /// </summary>
        [CopyPasteIdentify(false)]
        public ObservableCollection<FeatureOptionStatus> RadioFeatureSet
        {
            get
            {
                return this.radioFeatureSet;
            }

            set
            {
                // The incoming collection is copied into a new ObservableCollection, so later adds
                // or removes on the caller's collection are not seen here. A null value clears the
                // field. The notification is raised even when the same contents are assigned
                // again.
                if (value != null)
                {
                    this.radioFeatureSet = new ObservableCollection<FeatureOptionStatus>(value);
                }
                else
                {
                    this.radioFeatureSet = value;
                }
                RaisePropertyChanged("RadioFeatureSet");
            }
        }

        ObservableCollection<FeatureOptionStatus> extendedRadioFeatureSet;

        /// <summary>
        /// The UI Extended Radio Feature set of the radio.
        /// </summary>
        [CopyPasteIdentify(false)]
        public ObservableCollection<FeatureOptionStatus> ExtendedRadioFeatureSet
        {
            get
            {
                return this.extendedRadioFeatureSet;
            }

            set
            {
                // Same copy-on-set rule as RadioFeatureSet: a non-null value is copied into a
                // fresh collection, null clears it, and the notification always fires.
                if (value != null)
                {
                    this.extendedRadioFeatureSet = new ObservableCollection<FeatureOptionStatus>(value);
                }
                else
                {
                    this.extendedRadioFeatureSet = value;
                }
                RaisePropertyChanged("ExtendedRadioFeatureSet");
            }
        }
        
        ObservableCollection<FeatureOptionStatus> uiRadioFeatureSet;

        /// <summary>
        /// The UI Radio Feature set of the radio.
        /// </summary>
        [CopyPasteIdentify(false)]
        public ObservableCollection<FeatureOptionStatus> UIRadioFeatureSet
        {
            get
            {
                return this.uiRadioFeatureSet;
            }

            set
            {
                // Copied the same way as the other feature sets. This UI copy is kept separate
                // from RadioFeatureSet, so changing one leaves the other untouched.
                if (value != null)
                {
                    this.uiRadioFeatureSet = new ObservableCollection<FeatureOptionStatus>(value);
                }
                else
                {
                    this.uiRadioFeatureSet = value;
                }
                RaisePropertyChanged("UIRadioFeatureSet");
            }
        }

        ObservableCollection<FeatureOptionStatus> uiExtendedRadioFeatureSet;

        /// <summary>
        /// The UI Extended Radio Feature set of the radio.
        /// </summary>
        [CopyPasteIdentify(false)]
        public ObservableCollection<FeatureOptionStatus> UIExtendedRadioFeatureSet
        {
            get
            {
                return this.uiExtendedRadioFeatureSet;
            }

            set
            {
                // Copied into its own collection like the other three sets, with an unconditional
                // change notification.
                if (value != null)
                {
                    this.uiExtendedRadioFeatureSet = new ObservableCollection<FeatureOptionStatus>(value);
                }
                else
                {
                    this.uiExtendedRadioFeatureSet = value;
                }
                RaisePropertyChanged("UIExtendedRadioFeatureSet");
            }
        }

        [CopyPasteIdentify(false)]
        public List<int> ConfigurationOptionList { get; set; }

        [CopyPasteIdentify(false)]
        public OptionsCollection RadioOptionCollection { get; set; }
        /// <summary>
        /// Codeplug Version
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("CodeplugVersion")]
        public string CodeplugVersion
        {
            get
            {
                return RadioSummaryEntity.CodeplugVersion;
            }
            set
            {
                // Null is stored as an empty string, so after any set the entity never holds null
                // here. Setting null over an empty value raises nothing.
                if (value == null)
                {
                    value = string.Empty;
                }

                if (value != RadioSummaryEntity.CodeplugVersion)
                {
                    RadioSummaryEntity.CodeplugVersion = value;
                    RaisePropertyChanged("CodeplugVersion");
                }
            }
        }

        /// <summary>
        /// Device GUID
        /// </summary>
        [CopyPasteIdentify(false)]
        public Guid DeviceUuid
        {
            get
            {
                // Reads the Uuid through the IEntityDTO interface. ID below reads and writes the
                // same Uuid, but a change made through ID does not raise DeviceUuid.
                return ((IEntityDTO)RadioSummaryEntity).Uuid;
            }
            set
            {
                if (value != ((IEntityDTO)RadioSummaryEntity).Uuid)
                {
                    ((IEntityDTO)RadioSummaryEntity).Uuid = value;
                    RaisePropertyChanged("DeviceUuid");
                }
            }
        }

        /// <summary>
        /// Device Logical ID
        /// </summary>
        [CopyPasteIdentify(false)]
        public string DeviceID
        {
            get
            {
                return RadioSummaryEntity.DeviceID;
            }
            set
            {
                if (value != RadioSummaryEntity.DeviceID)
                {
                    RadioSummaryEntity.DeviceID = value;
                    RaisePropertyChanged("DeviceID");
                }
            }
        }

        /// <summary>
        /// Starts empty, but the constructor replaces it with whatever identifier it is given, null
        /// included.
        /// </summary>
        string _deviceIdentifier = string.Empty;

        /// <summary>
        /// Device IDENTIFIER
        /// </summary>
        [CopyPasteIdentify(false)]
        public string DeviceIdentifier
        {
            get
            {
                // A null identifier reads as empty.
                return this._deviceIdentifier ?? string.Empty;
            }
            set
            {
                // A new value is taken only while the current one is non-null. A radio built with
                // a null identifier keeps it, and reads show empty. No change notification is
                // raised.
                if (_deviceIdentifier != null && value != _deviceIdentifier)
                {
                    _deviceIdentifier = value;
                }
            }
        }

        /// <summary>
        /// Firmware Version
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("FirmwareVersion")]
        public string FirmwareVersion
        {
            get
            {
                // For the VOCALA, UCM500 and UCM250 families the getter shows the Not_Applicable
                // text whatever the entity holds. The setter below still compares against and
                // writes the real entity field.
                if (ProductFamily != null && (((ProductFamily == CommonDBConstants.ProductFamily.VOCALA) || (ProductFamily == CommonDBConstants.ProductFamily.UCM500) || (ProductFamily == CommonDBConstants.ProductFamily.UCM250))))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }                
                return RadioSummaryEntity.FirmwareVersion;
            }
            set
            {
                // Null and empty both become empty before the comparison, so the entity never
                // receives null from this setter.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (value != RadioSummaryEntity.FirmwareVersion)
                {
                    RadioSummaryEntity.FirmwareVersion = value;
                    RaisePropertyChanged("FirmwareVersion");
                }
            }
        }

        /// <summary>
        /// BBF Bundle Version
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("BBFBundleVersion")]
        public string BBFBundleVersion
        {
            get
            {
                return RadioSummaryEntity.BBFBundleVersion;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (value != RadioSummaryEntity.BBFBundleVersion)
                {
                    RadioSummaryEntity.BBFBundleVersion = value;
                    RaisePropertyChanged("BBFBundleVersion");
                }
            }
        }

        /// <summary>
        /// Last Job
        /// </summary>
        [CopyPasteIdentify(false)]
        public string JobName
        {
            get
            {
                return RadioSummaryEntity.LastJobName;
            }
            set
            {
                // Whitespace-only names are also collapsed to empty here. For example, "   " is
                // stored as "" and raises nothing when the entity already holds "".
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = string.Empty;
                }

                if (value != RadioSummaryEntity.LastJobName)
                {
                    RadioSummaryEntity.LastJobName = value;
                    RaisePropertyChanged("JobName");
                }
            }
        }

        /// <summary>
        /// UI Job status
        /// </summary>
        [CopyPasteIdentify(false)]
        public UIJobStatus? UIJobStatus
        {
            get
            {
                return this._uiJobStatus;
            }
            set
            {
                if (_uiJobStatus != value)
                {
                    this._uiJobStatus = value;
                    // The field always takes the new value. Only the notification is skipped while
                    // IsLoading is set, so bindings refresh after loading by some other means.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("UIJobStatus");
                    }
                }
            }
        }

        /// <summary>
        /// Job Type
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("JobType")]
        public JobType? JobType
        {
            get
            {
                // Both branches of the conditional give the entity value, so a null JobType reads
                // as null.
                return RadioSummaryEntity.JobType == null ? null : RadioSummaryEntity.JobType;
            }
            set
            {
                if (value != RadioSummaryEntity.JobType)
                {
                    RadioSummaryEntity.JobType = value;
                    RaisePropertyChanged("JobType");
                }
            }
        }

        /// <summary>
        /// Job Status
        /// </summary>
        [CopyPasteIdentify(false)]
        public JobStatus? JobStatus
        {
            get
            {
                return RadioSummaryEntity.JobStatus == null ? null : RadioSummaryEntity.JobStatus;
            }
            set
            {
                // Both branches store the value as is, null included. This setter never raises a
                // notification, unlike JobType.
                if (value != null)
                {
                    RadioSummaryEntity.JobStatus = value;
                }
                else
                {
                    RadioSummaryEntity.JobStatus = null;
                }
            }
        }

        /// <summary>
        /// Cruncher Status
        /// </summary>
        [CopyPasteIdentify(false)]
        public CruncherStatus? CruncherStatus
        {
            get
            {
                if (RadioSummaryEntity.CruncherStatus != null)
                {
                    // The entity's nullable value is cast to CruncherStatus and wrapped again as a
                    // nullable.
                    return new CruncherStatus? ((CruncherStatus)RadioSummaryEntity.CruncherStatus);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Clearing to null is silent and happens even when the entity is already null.
                // Only a non-null value that differs from the stored one raises CruncherStatus.
                if (value == null)
                {
                    RadioSummaryEntity.CruncherStatus = null;
                }
                else
                {
                    if (value != RadioSummaryEntity.CruncherStatus)
                    {
                        RadioSummaryEntity.CruncherStatus = new CruncherStatus?((CruncherStatus)value);
                        RaisePropertyChanged("CruncherStatus");
                    }
                }
            }
        }

        /// <summary>
        /// TFS ID: 119 Language Packs
        /// </summary>
        /// <value>Language Packs</value>
        [CopyPasteIdentify(false)]
        public ObservableCollection<LanguageDetailInfo> LanguagePacks
        {
            get
            {
                return this._languagePacks;
            }
            set
            {
                // The collection is stored by reference, not copied, unlike the feature-set
                // properties. Changes to it therefore show through to the caller.
                this._languagePacks = value;

                if (!this.IsLoading)
                {
                    RaisePropertyChanged("LanguagePacks");
                }
            }
        }

        /// <summary>
        /// LP Files Total Size
        /// </summary>
        /// <value>LP Files Total Size</value>
        [CopyPasteIdentify(false)]
        public string LpFilesTotalSize
        {
            get
            {
                return this._lpFilesTotalSize;
            }
            set
            {
                this._lpFilesTotalSize = value;

                if (!this.IsLoading)
                {
                    RaisePropertyChanged("LpFilesTotalSize");
                }
            }
        }

        /// <summary>
        /// TFS ID:207 Language Packs Info
        /// </summary>
        /// <value>Language Packs Info</value>
        [CopyPasteIdentify(false)]
        public string LanguagePacksInfo
        {
            get
            {
                // The Not_Applicable override covers UCM250, UCM500 and VOCALA, the same three
                // families as FirmwareVersion and VAFiles. ModelNumber and IPProgramSystemAlias
                // cover only UCM250 and UCM500.
                if (ProductFamily != null && (((ProductFamily == CommonDBConstants.ProductFamily.UCM250) || (ProductFamily == CommonDBConstants.ProductFamily.UCM500) || (ProductFamily == CommonDBConstants.ProductFamily.VOCALA))))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return this._languagePacksInfo;
            }
            set
            {
                this._languagePacksInfo = value;

                if (!this.IsLoading)
                {
                    RaisePropertyChanged("LanguagePacksInfo");
                }
            }
        }

        /// <summary>
        /// Model Number
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("ModelNumber")]
        public string ModelNumber
        {
            get
            {
                // Only UCM250 and UCM500 show Not_Applicable here. VOCALA radios still show the
                // stored model number.
                if (ProductFamily != null && (((ProductFamily == CommonDBConstants.ProductFamily.UCM250) || (ProductFamily == CommonDBConstants.ProductFamily.UCM500))))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return RadioSummaryEntity.ModelNumber;
            }
            set
            {
                // Null and whitespace-only input both become empty before the comparison.
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = string.Empty;
                }

                if (value != RadioSummaryEntity.ModelNumber)
                {
                    RadioSummaryEntity.ModelNumber = value;
                    RaisePropertyChanged("ModelNumber");
                }
            }
        }

        /// <summary>
        /// Alias
        /// </summary>
        [CopyPasteIdentify("IsRadioAliasEditable", 0, true)]
        [EntitytMemberName("RadioAlias")]
        public string RadioAlias
        {
            set
            {
                // The check compares the raw input with the stored alias, and the entity ends up
                // holding the result of Utility.FilterInvalidChar. When filtering changes the
                // text, setting the same raw alias again still differs from the stored filtered
                // one, so it is written and notified again.
                if (value != RadioSummaryEntity.RadioAlias)
                {
                    RadioSummaryEntity.RadioAlias = value;
                    RadioSummaryEntity.RadioAlias = Utility.Utility.FilterInvalidChar(value);
                    RaisePropertyChanged("RadioAlias");

                }
            }
            get
            {
                return RadioSummaryEntity.RadioAlias;
            }
        }

        /// <summary>
        /// Radio Change Indicator
        /// </summary>
        [CopyPasteIdentify(false)]
        public int ChangeIndicator
        {
            get
            {
                // A missing indicator reads as 0 rather than null.
                if (this.RadioSummaryEntity.ChangeIndicator == null)
                {
                    return 0;
                }
                else
                {
                    return (int)this.RadioSummaryEntity.ChangeIndicator;
                }

            }
            set
            {
                // The int is compared with the entity's nullable value, so 0 against null counts
                // as a change and stores 0. The notification names UIChangeIndicator because that
                // property's result is built from this field.
                if (value != this.RadioSummaryEntity.ChangeIndicator)
                {
                    this.RadioSummaryEntity.ChangeIndicator = value;
                    RaisePropertyChanged("UIChangeIndicator");
                }
            }
        }

        /// <summary>
        /// Indicates whether the radio is programmable or not
        /// </summary>
        [CopyPasteIdentify(false)]
        public bool? HasPBA
        {
            get
            {
                // Read-only. It mirrors the entity flag, and null means the entity has no value.
                return RadioSummaryEntity.IsHasPba;
            }
        }

        /// <summary>
        /// Indicates a UI Status Code for the Change Indicator Field
        /// <para>-1 - No Change</para>
        /// <para>1 - PBA Update</para>
        /// <para>22 - Silent Update</para>
        /// </summary>
        [CopyPasteIdentify(false)]
        public virtual int UIChangeIndicator
        {
            get
            {
                // -1 is the result when the entity has no indicator, and also for radios that
                // neither have a PBA nor belong to the APX_NEXT family.
                int changeIndicator = -1;
                if (RadioSummaryEntity.ChangeIndicator != null)
                {

                    int cI = (int)RadioSummaryEntity.ChangeIndicator;

                    // APX_NEXT radios are treated like PBA radios. For either, a mismatch between
                    // the original and current configuration stamps ORs PBAUpdate into the stored
                    // indicator. For example, a stored 0 with differing stamps gives 0 |
                    // PBAUpdate, while equal stamps give back the stored value unchanged.
                    if (RadioSummaryEntity.IsHasPba == true || RadioSummaryEntity.ProductFamily == (int)CommonDBConstants.ProductFamily.APX_NEXT)
                    {
                        if (RadioSummaryEntity.OriginalConfigurationVersionStamp != RadioSummaryEntity.CurrentConfigurationVersionStamp)
                        {
                            cI |= (int)CommonDBConstants.RadioChangeIndicator.PBAUpdate;
                        }
                    }
                    else
                    {
                        cI = changeIndicator;
                    }
                    return cI;
                }
                return changeIndicator;
            }
        }

        /// <summary>
        /// Indicates whether radio has been modified or not
        /// </summary>
        [CopyPasteIdentify(false)]
        public virtual bool UIModified
        {
            get
            {
                // Any one of three signals marks the radio as modified: a Modified status, a
                // non-zero change indicator, or differing configuration version stamps. A null
                // change indicator counts as unchanged.
                if(this.RadioStatus == RadioStatus.Modified)
                {
                    return true;
                }
                if (RadioSummaryEntity.ChangeIndicator != null && RadioSummaryEntity.ChangeIndicator != 0)
                {
                    return true;
                }

                if (RadioSummaryEntity.OriginalConfigurationVersionStamp != RadioSummaryEntity.CurrentConfigurationVersionStamp)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// RadioStatus
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("RadioStatus")]
        public RadioStatus RadioStatus
        {
            get
            {
                // A null entity status reads as the enum's zero value.
                return (RadioStatus)RadioSummaryEntity.RadioStatus.GetValueOrDefault();
            }

            set
            {
                // The enum is compared as an int with the nullable entity value, so the first
                // assignment over null always writes and notifies.
                if ((int)value != RadioSummaryEntity.RadioStatus)
                {
                    RadioSummaryEntity.RadioStatus = (int)value;
                    RaisePropertyChanged("RadioStatus");
                }
            }
        }


        /// <summary>
        /// Serial Number of the radio
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("SerialNumber")]
        public string SerialNumber
        {
            get
            {
                return RadioSummaryEntity.SerialNumber;
            }
            set
            {
                // Blank input becomes empty. Anything else is upper-cased before the comparison,
                // so "ab12" is stored as "AB12", and setting "ab12" again over "AB12" raises
                // nothing.
                if (string.IsNullOrWhiteSpace(value))
                {
                    // NOTE: This is important since in some circumstances we compare the name values for a likeness
                    value = string.Empty;
                }
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.ToUpper();
                }

                if (value != RadioSummaryEntity.SerialNumber)
                {
                    RadioSummaryEntity.SerialNumber = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Name of the current assigned template
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("TemplateName")]
        public string TemplateName
        {
            get
            {
                // A null template name reads as empty, which matches the setter's habit of storing
                // empty for blank input.
                if (RadioSummaryEntity.TemplateName == null)
                {
                    return string.Empty;
                }

                return RadioSummaryEntity.TemplateName;
            }

            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    // NOTE: This is important since in some circumstances we compare the name values for a likeness
                    value = string.Empty;
                }
                if (value != RadioSummaryEntity.TemplateName)
                {
                    RadioSummaryEntity.TemplateName = value;
                    RaisePropertyChanged("TemplateName");
                }

            }
        }

        /// <summary>
        /// Name of the Configuration Template if one is associated with the radio
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("ConfigurationName")]
        public string ConfigurationName
        {
            get
            {
                return RadioSummaryEntity.ConfigurationName;
            }
            set
            {
                // Only null and empty are normalised here. Whitespace-only names are stored as
                // given, unlike TemplateName.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (value != RadioSummaryEntity.ConfigurationName)
                {
                    RadioSummaryEntity.ConfigurationName = value;
                    RaisePropertyChanged("ConfigurationName");
                }
            }
        }

        /// <summary>
        /// ID for current codeplug of the radio
        /// </summary>
        [CopyPasteIdentify(false)]
        public Guid? WorkingCodeplugUUID
        {
            get
            {
                return RadioSummaryEntity.WorkingCodeplugUuid;
            }

            set
            {
                if (value != RadioSummaryEntity.WorkingCodeplugUuid)
                {
                    RadioSummaryEntity.WorkingCodeplugUuid = value;
                    RaisePropertyChanged("WorkingCodeplugUUID");
                }
            }
        }

        string _groupName;
        [CopyPasteIdentify(false)]
        public string GroupName
        {
            get
            {
                // This name lives only in this object. CurentGroup reads the entity's GroupName
                // instead, so the two can disagree. An unset name reads as the Group_Field_None
                // resource text.
                return this._groupName ?? ResourceRepository.Resources.Group_Field_None;
            }
            set
            {
                this._groupName = value;
            }
        }
        [CopyPasteIdentify(false)]
        public Group CurentGroup
        {
            get
            {
                // Each read builds a new Group from the entity's GroupName and GroupUuid. The
                // object initializer assigns IsLoading first, so Name and ID are set while it is
                // true, and it is cleared afterwards. Without an entity, the last cached Group,
                // possibly null, is returned.
                if (RadioSummaryEntity != null)
                {
                    this._curGroup = new Group()
                    {
                        IsLoading = true,
                        Name = RadioSummaryEntity.GroupName ?? ResourceRepository.Resources.Group_Field_None,
                        ID = RadioSummaryEntity.GroupUuid
                    };
                    this._curGroup.IsLoading = false;
                }
                return this._curGroup;
            }
            set
            {
                // The value must not be null, because its Name and ID are read directly. The
                // change goes to the entity, and the next read builds a fresh Group from it.
                this.RadioSummaryEntity.GroupName = value.Name;
                this.RadioSummaryEntity.GroupUuid = value.ID;
                RaisePropertyChanged("CurentGroup");
            }
        }
        [CopyPasteIdentify(false)]
        public Guid? CurentGroupID
        {
            get
            {
                // Reading CurentGroup here builds a new Group object on every call just to return
                // its ID.
                if (CurentGroup != null)
                {
                    return CurentGroup.ID;
                }
                return null;
            }
        }

        /// <summary>
        /// Comments
        /// </summary>
        [CopyPasteIdentify(false)]
        [EntitytMemberName("Comments")]
        public override string Comments
        {
            get
            {
                // Defense-in-depth measure for defect 478. Trim off iserted X'20'.
                if (string.IsNullOrWhiteSpace(RadioSummaryEntity.Comments))
                {
                    return string.Empty;
                }
                return RadioSummaryEntity.Comments.Trim();
            }
            set
            {
                // Only null and empty become empty before the comparison. The raw value is
                // compared with the stored, already-trimmed text, so setting " x " over a stored
                // "x" still counts as a change: it stores "x" again and notifies unless loading.
                if (string.IsNullOrEmpty(value))
                {
                    // NOTE: This is important since in some circumstances we compare the name values for a likeness
                    value = string.Empty;
                }
                if (value != RadioSummaryEntity.Comments)
                {
                    RadioSummaryEntity.Comments = value.Trim();
                    if (!this.IsLoading)
                    {
                        RaisePropertyChanged("Comments");
                    }
                }
            }
        }

        [CopyPasteIdentify(false)]
        public bool? UpgradeAbility
        {
            get
            {
                return RadioSummaryEntity.UpgradeAbility;
            }
            set
            {
                // Stores a different value silently, without raising a change notification.
                if (RadioSummaryEntity.UpgradeAbility != value)
                {
                    RadioSummaryEntity.UpgradeAbility = value;
                }
            }
        }


        [CopyPasteIdentify(false)]
        public Guid? JobUuid
        {
            get
            {
                return RadioSummaryEntity.LastJobUuid;
            }
            // This setter and the timestamp setters below write straight to the entity, without a
            // comparison or a notification.
            set
            {
                RadioSummaryEntity.LastJobUuid = value;
            }
        }

        [CopyPasteIdentify(false)]
        public byte[] RadioTimestamp
        {
            // The row timestamp from IEntityDTO is exposed as the raw byte array, not a copy.
            // IsNewVersion compares it together with JobTimestamp.
            get
            {
                return ((IEntityDTO)RadioSummaryEntity).Timestamp;
            }
            set
            {
                ((IEntityDTO)RadioSummaryEntity).Timestamp = value;
            }
        }

        [CopyPasteIdentify(false)]
        public byte[] CodeplugTimestamp
        {
            get
            {
                return RadioSummaryEntity.WorkingCodeplugTimestamp;
            }
            set
            {
                RadioSummaryEntity.WorkingCodeplugTimestamp = value;
            }
        }

        [CopyPasteIdentify(false)]
        public byte[] TemplateTimestamp
        {
            get
            {
                return RadioSummaryEntity.TemplateTimestamp;
            }
            set
            {
                RadioSummaryEntity.TemplateTimestamp = value;
            }
        }

        [CopyPasteIdentify(false)]
        public byte[] JobTimestamp
        {
            get
            {
                return RadioSummaryEntity.LastJobTimestamp;
            }
            set
            {
                RadioSummaryEntity.LastJobTimestamp = value;
            }
        }

        /// <summary>
        /// TFS ID: 207 VA Files
        /// </summary>
        /// <value>VA Files</value>
        [CopyPasteIdentify(false)]
        public string VAFiles
        {
            get
            {
                // The same three families as LanguagePacksInfo show Not_Applicable here. The
                // stored _vaFiles is still kept and can be read back once the family changes.
                if(ProductFamily!=null && (((ProductFamily == CommonDBConstants.ProductFamily.UCM250) ||(ProductFamily ==CommonDBConstants.ProductFamily.VOCALA) || (ProductFamily == CommonDBConstants.ProductFamily.UCM500))))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }

                return this._vaFiles;
            }
            set
            {
                this._vaFiles = value;

                if (!this.IsLoading)
                {
                    RaisePropertyChanged("VAFiles");
                }
            }
        }

        /// <summary>
        /// VA Files Total Size
        /// </summary>
        /// <value>VA Files Total Size</value>
        [CopyPasteIdentify(false)]
        public string VaFilesTotalSize
        {
            get
            {
                return this._vaFilesTotalSize;
            }
            set
            {
                // Stored as given and only notified outside loading, like the other UI-only size
                // and file fields.
                this._vaFilesTotalSize = value;

                if (!this.IsLoading)
                {
                    RaisePropertyChanged("VaFilesTotalSize");
                }
            }
        }

        /// <summary>
        /// TFS ID: 1360 Voice
        /// </summary>
        [CopyPasteIdentify(false)]
        public ObservableCollection<VoiceDetailInfo> VoiceFileList
        {
            get
            {
                return this._voiceFileList;
            }
            set
            {
                // Stored by reference. Notified only outside loading.
                this._voiceFileList = value;

                if (!this.IsLoading)
                {
                    RaisePropertyChanged("VoiceFileList");
                }
            }
        }

        /// <summary>
        /// Radio CruncherJobSession Template UUID
        /// </summary>
        [CopyPasteIdentify(false)]
        public Guid? WorkingTemplateUuid
        {
            // Plain pass-through to the entity's TemplateUuid, with no notification. TemplateName
            // and TemplateTimestamp are set separately.
            get { return RadioSummaryEntity.TemplateUuid; }
            set { RadioSummaryEntity.TemplateUuid = value; }
        }

        /// <summary>
        ///Radio CruncherJobSession Configuration Template UUID
        /// </summary>
        [CopyPasteIdentify(false)]
        public Guid? WorkingConfigurationUuid
        {
            get { return RadioSummaryEntity.ConfigurationUuid; }
            set { RadioSummaryEntity.ConfigurationUuid = value; }
        }

        [CopyPasteIdentify(false)]
        public bool? IsOutOfSync
        {
            get
            {
                return RadioSummaryEntity.IsOutOfSync;
            }
            set
            {
                // Both sides are nullable bools, so a change from null to false counts as a change
                // and notifies.
                if (value != RadioSummaryEntity.IsOutOfSync)
                {
                    RadioSummaryEntity.IsOutOfSync = value;
                    RaisePropertyChanged("IsOutOfSync");
                }
            }
        }
        [CopyPasteIdentify(false)]
        public int? SyncErrorCode
        {
            get
            {
                return RadioSummaryEntity.SyncErrorCode;
            }
            set
            {
                // Nullable comparison, with a notification only on change.
                if (value != RadioSummaryEntity.SyncErrorCode)
                {
                    RadioSummaryEntity.SyncErrorCode = value;
                    RaisePropertyChanged("SyncErrorCode");
                }
            }
        }

        [CopyPasteIdentify(false)]
        public string IPProgramSystemAlias
        {
            get
            {
                // UCM250 and UCM500 radios show Not_Applicable, and a missing alias reads as
                // empty. Assignments to this property are ignored; the alias changes through
                // CurrentIPProgramSystem.
                if(ProductFamily != null && (((ProductFamily == CommonDBConstants.ProductFamily.UCM250) || (ProductFamily == CommonDBConstants.ProductFamily.UCM500))))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }

                return RadioSummaryEntity.IPProgramSystemAlias ?? string.Empty;
            }
            set
            {

            }
        }
        IPProgramSystem _curIPProgramSystem;

        [CopyPasteIdentify(false)]
        public IPProgramSystem CurrentIPProgramSystem
        {
            get
            {
                if (RadioSummaryEntity != null)
                {
                    // When the entity has a program-system Uuid, a new model of the entity's
                    // IPProgramSystemType is built on every read. The type must then have a value,
                    // because .Value is read without a check. Alias and ID are filled while
                    // IsLoading is set. Without a Uuid or without an entity, the result is null.
                    if (RadioSummaryEntity.IPProgramSystemUuid != null)
                    {

                        this._curIPProgramSystem = IPProgramSystem.CreateNewIPProgramSystemUIModel(RadioSummaryEntity.IPProgramSystemType.Value);
                        this._curIPProgramSystem.IsLoading = true;
                        this._curIPProgramSystem.Alias = RadioSummaryEntity.IPProgramSystemAlias;
                        this._curIPProgramSystem.ID = RadioSummaryEntity.IPProgramSystemUuid;
                        this._curIPProgramSystem.IsLoading = false;
                    }
                    else
                    {
                        this._curIPProgramSystem = null;
                    }
                }
                else
                {
                    this._curIPProgramSystem = null;
                }
                return this._curIPProgramSystem;
            }
            set
            {
                // Only the alias and Uuid go to the entity, and the stored type is left as is.
                // Null clears both. The notification fires on every set.
                if (value != null)
                {
                    this.RadioSummaryEntity.IPProgramSystemAlias = value.Alias;
                    this.RadioSummaryEntity.IPProgramSystemUuid = value.ID;
                }
                else
                {
                    this.RadioSummaryEntity.IPProgramSystemAlias = null;
                    this.RadioSummaryEntity.IPProgramSystemUuid = null;
                }
                RaisePropertyChanged("CurrentIPProgramSystem");
            }
        }

        [CopyPasteIdentify(false)]
        public Guid? CurentIPProgramSystemID
        {
            get
            {
                // Reads the Uuid straight from the entity, without building the model object that
                // CurrentIPProgramSystem creates.
                if (this.RadioSummaryEntity != null)
                {
                    return this.RadioSummaryEntity.IPProgramSystemUuid;
                }
                return null;
            }
        }

        [CopyPasteIdentify(false)]
        public DateTime? LastContactTime
        {
            // Utility.Utility.ServerDateTimeToUI converts the entity's stored contact time each
            // time this is read.
            get { return Utility.Utility.ServerDateTimeToUI(RadioSummaryEntity.LastContactTime); }
        }

        /// <summary>
        /// Validate From Properties
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                // Serves per-property error text for data binding. Only SerialNumber,
                // LanguagePacksInfo and VAFiles are checked, each by passing its stored error
                // string to the base Validate and returning Error when that fails. Any other name,
                // RadioAlias included, yields empty.
                switch (propertyName)
                {
                    case "SerialNumber":
                        if (!Validate(this.SerialNumberError))
                        {
                            return Error;
                        }
                        return string.Empty;
                    case "LanguagePacksInfo":
                        if (!Validate(this.LanguagePacksInfoError))
                        {
                            return Error;
                        }
                        return string.Empty;
                    case "VAFiles":
                        if (!Validate(this.VAFilesError))
                        {
                            return Error;
                        }
                        return string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>clean the errors rised by the edit.
        /// </summary>
        public override void CleanErrors()
        {
            // The base errors are cleared first, then three local error strings. RadioAliasError
            // is not reset here.
            base.CleanErrors();
            this.SerialNumberError = string.Empty;
            this.LanguagePacksInfoError = string.Empty;
            this.VAFilesError = string.Empty;
        }

        /// <summary>
        /// Constrains if the record is valid to submit or edit on DB. 
        /// </summary>
        /// <returns>true if it is, false if it's not.</returns>
        public override bool IsValidRecord()
        {
            // Short-circuits: a failing base check skips the local ones. Only the serial number
            // and alias errors count here, so language-pack or VA-file errors do not make the
            // record invalid.
            var returnValue = base.IsValidRecord() &&
             Validate(this.SerialNumberError) &&
            Validate(this.RadioAliasError);

            return returnValue;
        }

        /// <summary>
        /// Gets the Invalid Field and Its corresponding Error
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> InvalidFieldErrorInfo()
        {
            // Builds on the base dictionary, adding entries keyed by property name for the serial
            // number and alias when their error strings fail Validate.
            Dictionary<string, string> errorInfo = base.InvalidFieldErrorInfo();
            if (!Validate(this.SerialNumberError))
            {
                errorInfo.Add("SerialNumber", Error);
            }
            if (!Validate(this.RadioAliasError))
            {
                errorInfo.Add("RadioAlias", Error);
            }

            return errorInfo;
        }


        /// <summary>
        /// These error strings are set from outside. The indexer, IsValidRecord and
        /// InvalidFieldErrorInfo read them, and CleanErrors empties all but RadioAliasError.
        /// </summary>
        [CopyPasteIdentify(false)]
        public string SerialNumberError { get; set; }

        [CopyPasteIdentify(false)]
        public string LanguagePacksInfoError { get; set; }

        [CopyPasteIdentify(false)]
        public string VAFilesError { get; set; }

        [CopyPasteIdentify(false)]
        public string RadioAliasError { get; set; }

        public override bool IsNewVersion(UIModelBase sourceUIMode)
        {
            // The source must be a RadioBase, or the cast throws InvalidCastException.
            var radio = (RadioBase)sourceUIMode;

            // True when either the source radio timestamp or the source job timestamp compares
            // greater than or equal to this object's own, element by element. For example, source
            // [0,0,0,5] against this [0,0,0,3] is greater and returns true, and equal radio stamps
            // alone are enough for true.
            return (StructuralComparisons.StructuralComparer.Compare(radio.RadioTimestamp, this.RadioTimestamp) >= 0
                    ||
                    StructuralComparisons.StructuralComparer.Compare(radio.JobTimestamp, this.JobTimestamp) >= 0);
        }

        [CopyPasteIdentify(false)]
        public override Guid? ID
        {
            get
            {
                return ((IEntityDTO)this.RadioSummaryEntity).Uuid;
            }
            set
            {
                // A null ID is ignored, so the Uuid cannot be cleared through this property.
                // Setting a value writes the same Uuid that DeviceUuid exposes.
                if (value != null)
                {
                    ((IEntityDTO)this.RadioSummaryEntity).Uuid = value.Value;
                }
            }
        }

        [CopyPasteIdentify(false)]
        public bool IsGroupNameEditable { get; set; }

        [CopyPasteIdentify(false)]
        public bool IsSerialNumberEditable { get; set; }

        /// <summary>
        /// Virtual so a derived radio type can decide alias editability. The RadioAlias attribute
        /// names this property for copy-paste.
        /// </summary>
        [CopyPasteIdentify(false)]
        public virtual bool IsRadioAliasEditable { get; set; }

        [CopyPasteIdentify(false)]
        public bool IsCommentEditable { get; set; }

        public override string ToString()
        {
            // The text form is the serial number as stored, upper-cased when it was set through
            // SerialNumber.
            return this.SerialNumber;
        }


    }
}
