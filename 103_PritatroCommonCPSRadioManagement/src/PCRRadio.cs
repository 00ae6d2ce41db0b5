using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml.Serialization;

using CommonBase = Pritatro.CommonCPS.RadioManagement.CommonBase;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using ResourceRepository = Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using EntityModel = Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Nearly every property reads through MatrixRadioSummary, the base entity cast to the summary
    /// DTO; only the values in the private fields below live outside it. Family masking happens
    /// only in getters, so a field can hold a real value in the record while its getter shows a
    /// placeholder.
    /// </summary>
    public class PCRRadio : RadioBase
    {
        #region Constants

        public const string NotApplicable = "N/A";

        #endregion

        #region Fileds

        /// <summary>
        /// These values live only in this instance; nothing in this class copies them into the
        /// summary record the base holds.
        /// </summary>
        private int? _otapAuthenticationKey;
        private int? _planningOtapAuthenticationKey;
        private string licensedFeaturesSummary;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts from an empty summary record, so MatrixRadioSummary has an object to read and
        /// write from the first property access.
        /// </summary>
        public PCRRadio()
            : base("PCR", new EntityModel.MatrixRadioSummaryDTO())
        {
        }

        /// <summary>
        /// A null entity is replaced by a fresh record, so the base is always handed a
        /// MatrixRadioSummaryDTO rather than null.
        /// </summary>
        public PCRRadio(EntityModel.MatrixRadioSummaryDTO radioSummaryEntity)
            : base("PCR", radioSummaryEntity != null ? radioSummaryEntity : new EntityModel.MatrixRadioSummaryDTO())
        {
        }

        #endregion

        #region Properties

        #region Serial number related

        /// <summary>
        /// Subscriber Physical Serial Number
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("PhysicalSerialNumber")]
        public string PhysicalSerialNumber
        {
            get
            {
                // DM5000, DM6000 and DM7000 radios show the localized not-applicable text in place
                // of the stored serial. A null ProductFamily falls through to the stored value.
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return this.MatrixRadioSummary.PhysicalSerialNumber;
            }
            set
            {
                // The setter does not check the family, so it writes to the record even while the
                // getter keeps returning the placeholder.
                MatrixRadioSummary.PhysicalSerialNumber = value;
                RaisePropertyChanged("PhysicalSerialNumber");
            }
        }

        /// <summary>
        /// Subscriber BP ESN
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("BpEsn")]
        public string BpEsn
        {
            get
            {
                // Uses the same three-family mask as PhysicalSerialNumber.
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return this.MatrixRadioSummary.BpEsn;
            }
            set
            {
                MatrixRadioSummary.BpEsn = value;
                RaisePropertyChanged("BpEsn");
            }
        }

        /// <summary>
        /// Display form of the accessory address. It maps to the same AccessoryIP entity member as
        /// the property below, and either setter raises both notifications so bindings on both
        /// forms refresh.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("AccessoryIP")]
        public string AccessoryIPForGUI
        {
            get
            {
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                // SuppressIPConvert comes from the base; when set, the stored dotted text is
                // handed back unchanged.
                if (this.SuppressIPConvert)
                {
                    return this.MatrixRadioSummary.AccessoryIP;
                }
                if (this.MatrixRadioSummary.AccessoryIP != null)
                {
                    return this.MatrixRadioSummary.AccessoryIP.Replace(".", "-");
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    // convert IP format
                    value = value.Replace("-", ".");
                }
                this.MatrixRadioSummary.AccessoryIP = value;
                RaisePropertyChanged("AccessoryIP");
                RaisePropertyChanged("AccessoryIPForGUI");
            }
        }

        /// <summary>
        /// Raw dotted form of the accessory address. The attribute's first argument names the
        /// IsRadioIPEditable flag declared further down.
        /// </summary>
        [CommonBase.CopyPasteIdentify("IsRadioIPEditable", 15, true)]
        [CommonBase.EntitytMemberName("AccessoryIP")]
        public string AccessoryIP
        {
            get
            {
                // Same family mask as AccessoryIPForGUI, with the three families listed in a
                // different order.
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return this.MatrixRadioSummary.AccessoryIP;
            }
            set
            {
                this.MatrixRadioSummary.AccessoryIP = value;
                RaisePropertyChanged("AccessoryIP");
                RaisePropertyChanged("AccessoryIPForGUI");
            }
        }
        #endregion

        #region Password related

        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("PasswordPerDevice")]
        public bool PasswordPerDevice
        {
            get
            {
                return this.MatrixRadioSummary.PasswordPerDevice;
            }
            set
            {
                // Writes and notifies only when the flag actually changes.
                if (value != this.MatrixRadioSummary.PasswordPerDevice)
                {
                    this.MatrixRadioSummary.PasswordPerDevice = value;
                    RaisePropertyChanged("PasswordPerDevice");
                }
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public CommonDBConstants.PCRPasswordPolicy PasswordPolicy
        {
            get { return this.MatrixRadioSummary.PasswordPolicy; }
            set
            {
                // An equal policy returns early, so re-setting the current policy raises nothing.
                if (value.Equals(this.MatrixRadioSummary.PasswordPolicy))
                {
                    return;
                }
                this.MatrixRadioSummary.PasswordPolicy = value;
                RaisePropertyChanged("PasswordPolicy");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public string CodeplugPassword
        {
            get { return this.MatrixRadioSummary.CodeplugPassword; }
            set
            {
                // Written and announced on every set, even when the value is unchanged.
                this.MatrixRadioSummary.CodeplugPassword = value;
                RaisePropertyChanged("CodeplugPassword");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public int? MaxAttempts
        {
            // Like CodeplugPassword, this setter always writes and notifies.
            get { return this.MatrixRadioSummary.MaxAttempts; }
            set
            {
                this.MatrixRadioSummary.MaxAttempts = value;
                RaisePropertyChanged("MaxAttempts");
            }
        }

        #endregion

        [CommonBase.CopyPasteIdentify("IsCAIEditable", 13, true)]
        [CommonBase.EntitytMemberName("CAI")]
        public int? CAI
        {
            get
            {
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family))
                {
                    // Only DM5000 and DM7000 read -1 here. DM6000Family, which RadioId masks,
                    // shows the stored CAI.
                    return -1;
                }
                return this.MatrixRadioSummary.CAI;
            }
            set
            {
                // Equals on int? treats null and null as equal, so clearing an already empty CAI
                // raises nothing.
                if (value.Equals(this.MatrixRadioSummary.CAI))
                {
                    return;
                }
                this.MatrixRadioSummary.CAI = value;
                RaisePropertyChanged("CAI");
            }
        }

        [CommonBase.CopyPasteIdentify("WAVEOnCloudEditable", 22, true)]
        [CommonBase.EntitytMemberName("WAVEACTIVATIONCODE")]
        public string WAVEACTIVATIONCODE
        {
            get
            {
                // The test is inverted compared with the masks above: only DM4000Family, DMW or an
                // unknown family see the stored code, and every other known family reads an empty
                // string.
                if (this.ProductFamily.HasValue && 
                    (!Object.Equals(this.ProductFamily.Value, CommonDBConstants.ProductFamily.DM4000Family) && 
                    !Object.Equals(this.ProductFamily.Value, CommonDBConstants.ProductFamily.DMW)))
                {
                    return string.Empty;
                }
                return this.MatrixRadioSummary.WAVEACTIVATIONCODE;
            }
            set
            {
                // A null value skips the equality check, so null is always written and announced,
                // even over a stored null.
                if (value != null && value.Equals(this.MatrixRadioSummary.WAVEACTIVATIONCODE))
                {
                    return;
                }
                this.MatrixRadioSummary.WAVEACTIVATIONCODE = value;
                RaisePropertyChanged("WAVEACTIVATIONCODE");
            }
        }

        /// <summary>
        /// Shares the WAVEUSEREditable flag with WAVEUSERPASSWORD and uses the same family rule as
        /// WAVEACTIVATIONCODE, written with != instead of Object.Equals.
        /// </summary>
        [CommonBase.CopyPasteIdentify("WAVEUSEREditable", 20, true)]
        [CommonBase.EntitytMemberName("WAVEUSERID")]
        public string WAVEUSERID
        {
            get
            {
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value != CommonDBConstants.ProductFamily.DM4000Family && 
                    this.ProductFamily.Value != CommonDBConstants.ProductFamily.DMW))
                {
                    return string.Empty;
                }
                return this.MatrixRadioSummary.WAVEUSERID;
            }
            set
            {
                // Same null handling as the WAVEACTIVATIONCODE setter.
                if (value != null && value.Equals(this.MatrixRadioSummary.WAVEUSERID))
                {
                    return;
                }
                this.MatrixRadioSummary.WAVEUSERID = value;
                RaisePropertyChanged("WAVEUSERID");
            }
        }

        [CommonBase.CopyPasteIdentify("WAVEUSEREditable", 21, true)]
        [CommonBase.EntitytMemberName("WAVEUSERPASSWORD")]
        public string WAVEUSERPASSWORD
        {
            get
            {
                // Family rule shared with WAVEUSERID: a known family other than DM4000Family or
                // DMW reads an empty string.
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value != CommonDBConstants.ProductFamily.DM4000Family && 
                    this.ProductFamily.Value != CommonDBConstants.ProductFamily.DMW))
                {
                    return string.Empty;
                }
                return this.MatrixRadioSummary.WAVEUSERPASSWORD;
            }
            set
            {
                if (value != null && value.Equals(this.MatrixRadioSummary.WAVEUSERPASSWORD))
                {
                    return;
                }
                this.MatrixRadioSummary.WAVEUSERPASSWORD = value;
                RaisePropertyChanged("WAVEUSERPASSWORD");
            }
        }

        [CommonBase.CopyPasteIdentify("IsRadioIDEditable", 12, true)]
        [CommonBase.EntitytMemberName("RadioId")]
        public int? RadioId
        {
            get
            {
                // -1 stands in for the ID on DM5000, DM6000 and DM7000, the same placeholder that
                // CAI uses for DM5000 and DM7000.
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family))
                {
                    return -1;
                }
                return this.MatrixRadioSummary.RadioId;
            }
            set
            {
                // Nullable Equals compares by value, so setting the current ID, or null over null,
                // returns early.
                if (value.Equals(this.MatrixRadioSummary.RadioId))
                {
                    return;
                }
                this.MatrixRadioSummary.RadioId = value;
                RaisePropertyChanged("RadioId");
            }
        }

        /// <summary>
        /// Display form of SubscriberIP; both map to the same SubscriberIP entity member.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("SubscriberIP")]
        public string SubscriberIPForGUI
        {
            get
            {
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family))
                {
                    // Masked families get a dotted placeholder, although other values are shown
                    // here with dashes.
                    return "0.0.0.0";
                }
                if (this.SuppressIPConvert)
                {
                    // Reads through the SubscriberIP property rather than the record, so its
                    // family mask applies on this path too.
                    return this.SubscriberIP;
                }
                if (SubscriberIP != null)
                {
                    return SubscriberIP.Replace(".", "-");
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    // convert IP format
                    value = value.Replace("-", ".");
                }
                if (value != null && value.Equals(this.SubscriberIP))
                {
                    return;
                }
                // Assigned through the SubscriberIP property, so its own change check runs before
                // the record is written.
                this.SubscriberIP = value;
                RaisePropertyChanged("SubscriberIP");
                RaisePropertyChanged("SubscriberIPForGUI");
            }
        }

        [CommonBase.CopyPasteIdentify("IsRadioIPEditable", 6, true)]
        [CommonBase.EntitytMemberName("SubscriberIP")]
        public string SubscriberIP
        {
            get
            {
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family))
                {
                    return "0.0.0.0";
                }
                return this.MatrixRadioSummary.SubscriberIP;
            }
            set
            {
                // String != compares by value, so an unchanged address writes and raises nothing.
                if (value != this.MatrixRadioSummary.SubscriberIP)
                {
                    this.MatrixRadioSummary.SubscriberIP = value;
                    RaisePropertyChanged("SubscriberIP");
                    RaisePropertyChanged("SubscriberIPForGUI");
                }
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("SubscriberPort")]
        public int? SubscriberPort
        {
            get { return this.MatrixRadioSummary.SubscriberPort; }
            set
            {
                // Equal ports, including null over null, return early without notifying.
                if (value.Equals(this.MatrixRadioSummary.SubscriberPort))
                {
                    return;
                }
                this.MatrixRadioSummary.SubscriberPort = value;
                RaisePropertyChanged("SubscriberPort");
            }
        }

        [CommonBase.CopyPasteIdentify("IsFiveToneIdEditable", 14, true)]
        [CommonBase.EntitytMemberName("FiveToneId")]
        public string FiveToneId
        {
            get
            {
                // Same three-family not-applicable mask as the serial number fields.
                if (this.ProductFamily.HasValue && 
                    (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family|| 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family || 
                    this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return this.MatrixRadioSummary.FiveToneId;
            }
            set
            {
                // Empty string or white spaces string or null string are viewed as empty string
                if (string.IsNullOrWhiteSpace(value))
                {
                    // All blank input collapses to the same empty string, so null, "" and "   "
                    // are stored alike.
                    value = string.Empty;
                }
                // convert to upper case
                if (string.IsNullOrEmpty(value) == false)
                {
                    // Example: "a1b2" becomes "A1B2". The current culture is used, so casing
                    // follows the running machine's culture settings.
                    value = value.ToUpper(CultureInfo.CurrentCulture);
                }
                // The comparison runs on the normalized value, so typing "   " over a stored empty
                // string, or "ab" over "AB", changes nothing and raises no notification.
                if (value != this.MatrixRadioSummary.FiveToneId)
                {
                    this.MatrixRadioSummary.FiveToneId = value;
                    RaisePropertyChanged("FiveToneId");
                }
                
            }
        }


        [CommonBase.CopyPasteIdentify("IsCallerAliasEditable", 23, true)]
        [CommonBase.EntitytMemberName("CallerAlias")]
        public string CallerAlias
        {
            get
            {
                // Same DM4000Family or DMW rule as the WAVE fields; other known families read an
                // empty string.
                if (this.ProductFamily.HasValue &&
                    (this.ProductFamily.Value != CommonDBConstants.ProductFamily.DM4000Family &&
                    this.ProductFamily.Value != CommonDBConstants.ProductFamily.DMW))
                {
                    return string.Empty;
                }
                return this.MatrixRadioSummary.CallerAlias;
            }
            set
            {
                // Null always goes through to the record and is announced; an equal non-null alias
                // returns early.
                if (value != null && value.Equals(this.MatrixRadioSummary.CallerAlias))
                {
                    return;
                }
                this.MatrixRadioSummary.CallerAlias = value;
                RaisePropertyChanged("CallerAlias");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        [CommonBase.EntitytMemberName("SecondaryPackageVersion")]
        public string SecondaryPackageVersion
        {
            get
            {
                // Read straight from the record with no family check. CombinedFirmwareVersion
                // below is built from this value.
                return MatrixRadioSummary.SecondaryPackageVersion;
            }
            set
            {
                if (value != null && value.Equals(this.MatrixRadioSummary.SecondaryPackageVersion))
                {
                    return;
                }
                MatrixRadioSummary.SecondaryPackageVersion = value;
                RaisePropertyChanged("SecondaryPackageVersion");
            }
        }

        /// <summary>
        /// Writes straight to the record without raising a change notification.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool? BluetoothEnable
        {
            get
            {
                return MatrixRadioSummary.BluetoothEnable;
            }
            set
            {
                MatrixRadioSummary.BluetoothEnable = value;
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public bool? RadioIdCAIEnable
        {
            get
            {
                // Exposes the record member under its own spelling as RadioIdCAIEnable; the setter
                // writes through without notifying.
                return MatrixRadioSummary.RadioIdCAIEanble;
            }
            set
            {
                MatrixRadioSummary.RadioIdCAIEanble = value;
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public int? OTAPAuthenticationKey
        {
            // Held in the local field, not the record.
            get { return this._otapAuthenticationKey; }
            set
            {
                // A null value is always stored and announced, even when already null; a non-null
                // value is announced only when it differs.
                if ((value.HasValue == false) || (value.Equals(this._otapAuthenticationKey) == false))
                {
                    _otapAuthenticationKey = value;
                    RaisePropertyChanged("OTAPAuthenticationKey");
                }
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public string AuthenticationKey
        {
            // Read directly from the record with no family check.
            get { return this.MatrixRadioSummary.AuthenticationKey; }
            set
            {
                // Authentication key is read only when the column AUTHENTICATIONKEY not exist, it can't be set
                if (string.IsNullOrEmpty(this.MatrixRadioSummary.AuthenticationKey))
                {
                    return;
                }
                // Reached only when a key is already stored, so this setter can replace an
                // existing key but never fill an empty one; an equal key returns without
                // notifying.
                if (value.Equals(this.MatrixRadioSummary.AuthenticationKey))
                {
                    return;
                }
                this.MatrixRadioSummary.AuthenticationKey = value;
                RaisePropertyChanged("AuthenticationKey");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public int? PlanningOTAPAuthenticationKey
        {
            get { return this._planningOtapAuthenticationKey; }
            set
            {
                // Same rule as OTAPAuthenticationKey on its own field: null always re-announces,
                // and a non-null value only when it changes.
                if ((value.HasValue == false) || (value.Equals(this._planningOtapAuthenticationKey) == false))
                {
                    _planningOtapAuthenticationKey = value;
                    RaisePropertyChanged("PlanningOTAPAuthenticationKey");
                }
            }
        }

        #region Direct FLASH only

        [CommonBase.CopyPasteIdentify(false)]
        public string MasterIP
        {
            get { return this.MatrixRadioSummary.MasterIP; }
            set
            {
                // If no MasterIP, can't set new valie 
                if (string.IsNullOrEmpty(this.MatrixRadioSummary.MasterIP))
                {
                    return;
                }

                // Only an address that already exists can be replaced; equal text returns early.
                if (value.Equals(this.MatrixRadioSummary.MasterIP))
                {
                    return;
                }
                this.MatrixRadioSummary.MasterIP = value;
                RaisePropertyChanged("MasterIP");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public string MasterUDPPort
        {
            get { return this.MatrixRadioSummary.MasterUDPPort; }
            set
            {
                // If no MasterUDPPort, can't set new valie 
                if (string.IsNullOrEmpty(this.MatrixRadioSummary.MasterUDPPort))
                {
                    return;
                }

                // Same rule as MasterIP: the port text is replaced only when one is already stored
                // and the new text differs.
                if (value.Equals(this.MatrixRadioSummary.MasterUDPPort))
                {
                    return;
                }
                this.MatrixRadioSummary.MasterUDPPort = value;
                RaisePropertyChanged("MasterUDPPort");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public CommonDBConstants.LinkType? LinkTypes
        {
            get { return this.MatrixRadioSummary.LinkType; }
            set
            {
                // Equals on the nullable enum treats two nulls as equal. The notification uses the
                // property name LinkTypes, not the record member LinkType.
                if (value.Equals(this.MatrixRadioSummary.LinkType))
                {
                    return;
                }
                this.MatrixRadioSummary.LinkType = value;
                RaisePropertyChanged("LinkTypes");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public string LicensedFeaturesSummary {
            get
            {
                // The summary lives in the local field; DM5000 and DM7000 read the not-applicable
                // text, while DM6000 sees the stored summary.
                if (ProductFamily.HasValue && 
                    (ProductFamily.Value == CommonDBConstants.ProductFamily.DM5000Family || 
                    ProductFamily.Value == CommonDBConstants.ProductFamily.DM7000Family))
                {
                    return ResourceRepository.Resources.Not_Applicable;
                }
                return this.licensedFeaturesSummary;
            }
            set
            {
                // Stored without a change notification.
                this.licensedFeaturesSummary = value;
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public ObservableCollection<PcrCFSItem> LicensedFeatureList { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public CommonDBConstants.RegionName? Region
        {
            // Exposes the record's RegionName under the name Region, and notifies with the name
            // Region.
            get { return this.MatrixRadioSummary.RegionName; }
            set
            {
                if (value.Equals(this.MatrixRadioSummary.RegionName))
                {
                    return;
                }
                this.MatrixRadioSummary.RegionName = value;
                RaisePropertyChanged("Region");
            }
        }

        #endregion

        [CommonBase.CopyPasteIdentify(false)]
        public string FirmwareType
        {
            get { return this.MatrixRadioSummary.FirmwareType; }
            set
            {
                // Null skips the equality check, as in the other string setters, so it is always
                // written and announced.
                if (value != null && value.Equals(this.MatrixRadioSummary.FirmwareType))
                {
                    return;
                }
                this.MatrixRadioSummary.FirmwareType = value;
                RaisePropertyChanged("FirmwareType");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public string TanapaNo
        {
            get { return this.MatrixRadioSummary.TanapaNo; }
            set
            {
                // Same early return as FirmwareType for an equal non-null number.
                if (value != null && value.Equals(this.MatrixRadioSummary.TanapaNo))
                {
                    return;
                }
                this.MatrixRadioSummary.TanapaNo = value;
                RaisePropertyChanged("TanapaNo");
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public int? PasswordRemainAttempts
        {
            // Read and written straight through the record, with no change notification.
            get { return this.MatrixRadioSummary.PasswordRemainAttempts; }
            set
            {
                this.MatrixRadioSummary.PasswordRemainAttempts = value;
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public byte? WDate
        {
            // Passes straight through to the record without notifying.
            get { return this.MatrixRadioSummary.WDate; }
            set
            {
                this.MatrixRadioSummary.WDate = value;
            }
        }

        #region Server sync related properties

        [CommonBase.CopyPasteIdentify(false)]
        public override int UIChangeIndicator
        {
            get
            {
                int changeIndicator = -1;
                // For DM5000 and DM7000 radios that have a ConfigurationUuid, the raw stored
                // indicator is shown, with a missing one read as 0. A null family fails both
                // comparisons and falls through.
                if (this.RadioSummaryEntity.ConfigurationUuid.HasValue &&
                    (this.ProductFamily == CommonDBConstants.ProductFamily.DM5000Family ||
                    this.ProductFamily == CommonDBConstants.ProductFamily.DM7000Family))
                {
                    return this.RadioSummaryEntity.ChangeIndicator ?? 0;
                }

                // Otherwise a stored indicator is shown only when IsHasPba is true or
                // ForceChangeIndicatorToShow allows it. Example: 5 on a DM5000 with no
                // ConfigurationUuid and IsHasPba false becomes -1, while 5 with IsHasPba true
                // stays 5.
                if (this.RadioSummaryEntity.ChangeIndicator.HasValue)
                {
                    int ci = this.RadioSummaryEntity.ChangeIndicator.Value;

                    // A null IsHasPba counts as false here.
                    if (this.RadioSummaryEntity.IsHasPba.GetValueOrDefault() == false && this.ForceChangeIndicatorToShow() == false)
                    {
                        ci = changeIndicator;
                    }

                    return ci;
                }
                else
                {
                    // No stored indicator at all reads as -1.
                    return changeIndicator;
                }
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public override bool UIModified
        {
            get
            {
                // Any non-zero stored indicator counts as modified, including negatives; null or 0
                // does not. Unlike UIChangeIndicator, no family or IsHasPba check applies.
                return (this.RadioSummaryEntity.ChangeIndicator.HasValue &&
                        (this.RadioSummaryEntity.ChangeIndicator.Value != 0));
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public Guid? ProvisioningPackageUuid
        {
            get
            {
                return this.MatrixRadioSummary.ProvisioningUuid;
            }
            set
            {
                // Writes only on a real difference and raises no notification, unlike Package
                // below.
                if (this.MatrixRadioSummary.ProvisioningUuid != value)
                {
                    this.MatrixRadioSummary.ProvisioningUuid = value;
                }
            }
        }

        [CommonBase.CopyPasteIdentify(false)]
        public string Package
        {
            get
            {
                return this.MatrixRadioSummary.ProvisioningName;
            }
            set
            {
                // String != compares by value; an unchanged name writes and raises nothing.
                if (this.MatrixRadioSummary.ProvisioningName != value)
                {
                    this.MatrixRadioSummary.ProvisioningName = value;
                    this.RaisePropertyChanged("Package");
                }
            }
        }

        /// <summary>
        /// Gets the PCR device certificate information.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public string PCRDeviceCertificateInfo
        {
            get
            {
                // The certificate text appears only for DM4000Family or DMW radios with at least
                // one certificate. An unknown family or a count of 0 shows an empty string.
                if (this.ProductFamily.HasValue
                    && (this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM4000Family || this.ProductFamily.Value == CommonDBConstants.ProductFamily.DMW)
                    && this.PCRDeviceCertificatesCount > 0)
                {
                    return ResourceRepository.Resources.RMC_PCRRadio_Certificates;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the PCR device certificates count.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public int PCRDeviceCertificatesCount
        {
            // Read-only, taken straight from the record.
            get { return this.MatrixRadioSummary.PCRDeviceCertificatesCount; }
        }

        /// <summary>
        /// Gets the provisioned.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool Provisioned
        {
            // Read-only, taken straight from the record.
            get { return this.MatrixRadioSummary.Provisioned; }
        }

        #endregion

        #region suppress common Firmware operation

        [CommonBase.CopyPasteIdentify(false)]
        public string CombinedFirmwareVersion
        {
            // Built by VersionUtility from the stored firmware version and
            // SecondaryPackageVersion. The empty setter discards writes, so this text changes only
            // through those two fields.
            get { return CommonUtility.VersionUtility.GetApBpFirmwareVersion(this.MatrixRadioSummary.FirmwareVersion, this.MatrixRadioSummary.SecondaryPackageVersion); }
            set { }
        }
        #endregion

        /// <summary>
        /// Gets or sets the radio primary mdcId.
        /// </summary>
        [CommonBase.CopyPasteIdentify("RadioPrimaryMDCIDEditable", 24, true)]
        [CommonBase.EntitytMemberName("RadioPrimaryMDCID")]
        public string RadioPrimaryMDCID
        {
            get { return MatrixRadioSummary.RadioPrimaryMDCID; }
            set
            {
                // String != compares by value, so setting the same MDC ID raises nothing.
                if (MatrixRadioSummary.RadioPrimaryMDCID != value)
                {
                    MatrixRadioSummary.RadioPrimaryMDCID = value;
                    RaisePropertyChanged("RadioPrimaryMDCID");
                }
            }
        }

        /// <summary>
        /// Show RadioId is editable or not
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool IsRadioIDEditable { get; set; }

        /// <summary>
        /// Show CAI is editable or not
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool IsCAIEditable { get; set; }

        /// <summary>
        /// Plain flags set from outside this class. Several CopyPasteIdentify attributes above name
        /// these flags as their first argument; this class does not read them itself.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool WAVEUSEREditable { get; set; }
        [CommonBase.CopyPasteIdentify(false)]
        public bool WAVEOnCloudEditable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool IsRadioIPEditable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool IsFiveToneIdEditable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool FiveToneIdCFSEnable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool WifiCFSEnable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool IsRadioPortEditable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool DigitalCFSEnable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool IsCallerAliasEditable { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public bool IsCallerAliasCapable { get; set; }

        /// <summary>
        /// Show RadioPrimaryMDCID is editable or not
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool IsRadioPrimaryMDCIDEditable { get; set; }

        /// <summary>
        /// Show RadioPrimaryMDCID is capable or not
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public bool IsRadioPrimaryMDCIDCapable { get; set; }

        /// <summary>
        /// Error texts set from outside. The indexer, IsValidRecord and InvalidFieldErrorInfo pass
        /// them to the base Validate, and CleanErrors resets the RadioID, CAI, RadioIP and
        /// AuthenticationKey texts.
        /// </summary>
        [CommonBase.CopyPasteIdentify(false)]
        public string RadioIDError { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public string CAIError { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public string RadioIPError { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public string AuthenticationKeyError { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public string RadioPortError { get; set; }

        [CommonBase.CopyPasteIdentify(false)]
        public string FiveToneIdError { get; set; }

        /// <summary>
        /// Every record-backed property goes through this cast of the base RadioSummaryEntity. The
        /// constructors hand the base a MatrixRadioSummaryDTO; an entity of any other type would
        /// make `as` yield null.
        /// </summary>
        private EntityModel.MatrixRadioSummaryDTO MatrixRadioSummary 
        {
            get
            {
                return this.RadioSummaryEntity as EntityModel.MatrixRadioSummaryDTO;
            }
        }

        #endregion

        #region Overrides from RadioBase

        /// <summary>
        /// Maps each property name to its error text. When the base Validate rejects that text, the
        /// shared Error value is returned, otherwise an empty string. SubscriberIP and
        /// SubscriberPort use the RadioIP and RadioPort texts, and any name not listed, such as
        /// AccessoryIP, reads as having no error.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "SerialNumber":
                        // SerialNumberError and RadioAliasError come from the base, not from this
                        // class.
                        if (this.Validate(this.SerialNumberError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "RadioAlias":
                        if (this.Validate(this.RadioAliasError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "RadioId":
                        if (this.Validate(this.RadioIDError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "CAI":
                        if (this.Validate(this.CAIError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "AuthenticationKey":
                        if (this.Validate(this.AuthenticationKeyError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "SubscriberIP":
                        if (this.Validate(this.RadioIPError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "SubscriberPort":
                        if (this.Validate(this.RadioPortError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;

                    case "FiveToneId":
                        if (this.Validate(this.FiveToneIdError) == false)
                        {
                            return Error;
                        }
                        return string.Empty;
                    // Properties without a matching error text never report an error through the
                    // indexer.
                    default:
                        return string.Empty;
                }
            }
        }

        public override bool IsValidRecord()
        {
            // The base check runs first. && then stops at the first failing field, so once one
            // text fails, the later ones are not passed to Validate.
            bool validRecord = base.IsValidRecord();
            bool isValid = validRecord &&
                            this.Validate(this.RadioIDError) &&
                            this.Validate(this.CAIError) &&
                            this.Validate(this.AuthenticationKeyError) &&
                            this.Validate(this.RadioIPError) &&
                            this.Validate(this.RadioPortError) &&
                            this.Validate(this.FiveToneIdError);

            return isValid;
        }

        public override Dictionary<string, string> InvalidFieldErrorInfo()
        {
            // Starts from the base dictionary and adds one entry per failing field, keyed by the
            // same property names the indexer uses, each holding the current Error value.
            Dictionary<string, string> invalidFiledInfoDictionary =  base.InvalidFieldErrorInfo();

            if (this.Validate(this.RadioIDError) == false)
            {
                invalidFiledInfoDictionary.Add("RadioId", this.Error);
            }

            if (this.Validate(this.CAIError) == false)
            {
                invalidFiledInfoDictionary.Add("CAI", this.Error);
            }

            if (this.Validate(this.AuthenticationKeyError) == false)
            {
                invalidFiledInfoDictionary.Add("AuthenticationKey", this.Error);
            }

            if (this.Validate(this.RadioIPError) == false)
            {
                // The key is the bound property name SubscriberIP, even though the check uses
                // RadioIPError.
                invalidFiledInfoDictionary.Add("SubscriberIP", this.Error);
            }

            if (this.Validate(this.RadioPortError) == false)
            {
                invalidFiledInfoDictionary.Add("SubscriberPort", this.Error);
            }


            if (this.Validate(this.FiveToneIdError) == false)
            {
                invalidFiledInfoDictionary.Add("FiveToneId", this.Error);
            }
            return invalidFiledInfoDictionary;
        }

        public override void CleanErrors()
        {
            // Base errors are cleared first, then the texts declared here.
            base.CleanErrors();
            this.CAIError = string.Empty;
            this.RadioIDError = string.Empty;
            this.RadioIPError = string.Empty;
            this.AuthenticationKeyError = string.Empty;
        }

        protected override void RaisePropertyChanged(string propertyName)
        {
            // The base notification goes out first. When no family is known, nothing else is
            // raised.
            base.RaisePropertyChanged(propertyName);
            if (this.ProductFamily.HasValue == false)
            {
                return;
            }
            // Only a ProductFamily change leads to the extra notifications below.
            if (string.CompareOrdinal(propertyName, "ProductFamily") == 0)
            {
                // These are the families whose getters return placeholders for the fields
                // re-announced below; switching to any other family raises nothing extra.
                if (this.ProductFamily == CommonDBConstants.ProductFamily.DM7000Family || 
                    this.ProductFamily == CommonDBConstants.ProductFamily.DM6000Family || 
                    this.ProductFamily == CommonDBConstants.ProductFamily.DM5000Family)
                {
                    // Re-announces the masked fields so bindings read the placeholders for the new
                    // family. These nested calls re-enter this override with names other than
                    // ProductFamily, so they stop after the base notification.
                    this.RaisePropertyChanged("RadioId");
                    this.RaisePropertyChanged("CAI");
                    this.RaisePropertyChanged("AccessoryIP");
                    this.RaisePropertyChanged("AccessoryIPForGUI");
                }
            }
        }
        #endregion

        #region private methods

        private bool ForceChangeIndicatorToShow()
        {
            // Only DM6000Family radios can force the indicator to show, and only when the bit with
            // value 32 is set in the base ChangeIndicator. Example: 40 has it (40 & 32 = 32), 8
            // does not.
            if (this.ProductFamily.HasValue && this.ProductFamily.Value == CommonDBConstants.ProductFamily.DM6000Family)
            {
                return (ChangeIndicator & 32) != 0;
            }
            // Every other family, and an unknown one, leaves the choice to IsHasPba in
            // UIChangeIndicator.
            return false;
        }

        #endregion
    }
}
