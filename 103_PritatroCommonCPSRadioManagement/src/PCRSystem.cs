/*
 * Wraps one radio-system summary record for data-bound editing: almost every property reads or
 * writes a field of that record, and most setters raise a change notification by property name.
 * Many values depend on the record's ProductFamily. RRDB and RRDB3E use the repeater fields, DMR3,
 * DMR3Peer and DMR3Peer2 use the controller fields, and other families use the subscriber field.
 * Because of that, ProductFamily has to be set before DeviceID, RedundancyGroupId or
 * RedundancyGroupIdIndex, or the value lands in a different field. Per-field error strings are
 * assigned from outside, checked by the indexer, IsValidRecord and InvalidFieldErrorInfo, and
 * cleared by CleanErrors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PCRSystem : EntityWrapper<PCRRadioSystemSummary>
    {
        /// <summary>
        /// Wraps a newly created, empty summary record.
        /// </summary>
        public PCRSystem()
            : base(new PCRRadioSystemSummary()) { }

        /// <summary>
        /// A null summary is replaced by a new empty record before it reaches the base constructor.
        /// </summary>
        public PCRSystem(PCRRadioSystemSummary summary)
            : base(summary ?? new PCRRadioSystemSummary()) { }

        #region Entity wrapper

        [CopyPasteIdentify(false)]
        public string DMR3SystemUuid
        {
            get { return this.EntitySummary.DMR3SystemUUID; }
        }

        [CopyPasteIdentify(false)]
        public override Guid? ID
        {
            get { return this.EntitySummary.Uuid; }
            // Setting null stores Guid.Empty on the record instead of null.
            set { this.EntitySummary.Uuid = value ?? Guid.Empty; }
        }

        [CopyPasteIdentify(false)]
        public byte[] RadioSystemTimestamp
        {
            get { return EntitySummary.Timestamp; }

            // No change notification is raised here, unlike SerialNumber and DMR3FNEType below.
            set { EntitySummary.Timestamp = value; }
        }

        [CopyPasteIdentify(false)]
        public string SerialNumber
        {
            get { return EntitySummary.SerialNumber; }
            set
            {
                EntitySummary.SerialNumber = value;
                RaisePropertyChanged("SerialNumber");
            }
        }

        [CopyPasteIdentify(false)]
        public Int32? DMR3FNEType
        {
            get { return EntitySummary.DMR3FNEType; }
            set
            {
                EntitySummary.DMR3FNEType = value;
                // This writes the same record field as SubSystemType, but it only notifies
                // "DMR3FNEType", so views bound to SubSystemType are not told about the change.
                RaisePropertyChanged("DMR3FNEType");
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// Backing flag for DuplicateDeviceID, false until a caller marks the device ID as a
        /// duplicate.
        /// </summary>
        bool duplicateDeviceID = false;
        [CopyPasteIdentify(false)]
        public bool DuplicateDeviceID
        {
            get
            {
                return duplicateDeviceID;
            }
            set
            {
                // Notifies only on an actual change. DeviceIDToolTip is raised as well because its
                // text switches on this flag.
                if (duplicateDeviceID != value)
                {
                    duplicateDeviceID = value;
                    RaisePropertyChanged("DuplicateDeviceID");
                    RaisePropertyChanged("DeviceIDToolTip");
                }
            }
        }

        private string duplicateErrMsg
        {
            get
            {
                // Chooses the duplicate-ID message by product family. A null family, or one not
                // listed in these checks, falls through to the last message.
                if (EntitySummary.ProductFamily == ProductFamily.RRDB || EntitySummary.ProductFamily == ProductFamily.RRDB3E)
                {
                    return ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PCR_ERR_Rp_DeviceId.ToString());
                }

                if (EntitySummary.ProductFamily == ProductFamily.DMR3)
                {
                    return ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PCR_ERR_DMR3_DeviceId.ToString());
                }

                if (EntitySummary.ProductFamily == ProductFamily.PCR || EntitySummary.ProductFamily == ProductFamily.TorlalioTRBO)
                {
                    return ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PCR_ERR_SU_DeviceId.ToString());
                }

                if (EntitySummary.ProductFamily == ProductFamily.DMR3Peer || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2)
                {
                    return ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PCR_ERR_DMR3_DeviceId_ForPEER.ToString());
                }

                return ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PCR_ERR_E_DeviceId.ToString());
            }
        }

        [CopyPasteIdentify(false)]
        public string DeviceIDToolTip
        {
            get
            {
                // While the device ID is flagged as a duplicate, the duplicate message replaces
                // the range hint.
                if (duplicateDeviceID)
                {
                    return duplicateErrMsg;
                }
                return DeviceIDRangeToolTip;
            }
        }

        [CopyPasteIdentify(false)]
        public string RedundancyGroupIdTip
        {
            get
            {
                if (duplicateDeviceID)
                {
                    // Gives the same duplicate message as DeviceIDToolTip, and null when the ID is
                    // not flagged.
                    return duplicateErrMsg;
                }
                return null;
            }
        }

        [CopyPasteIdentify(false)]
        public string DeviceIDRangeToolTip { get; set; }

        [CopyPasteIdentify("IsRadioIDEditable", true)]
        public string DeviceID
        {
            get
            {
                // The family decides which record field backs the ID. For example, with
                // ProductFamily DMR3Peer and ControllerId 12 this returns "12", and with a null
                // family it reads SUId.
                if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.RRDB || EntitySummary.ProductFamily == ProductFamily.RRDB3E))
                {
                    return EntitySummary.RepeaterId.HasValue ? EntitySummary.RepeaterId.ToString() : null;
                }
                else if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.DMR3 ||
                EntitySummary.ProductFamily == ProductFamily.DMR3Peer || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2))
                {
                    return EntitySummary.ControllerId.HasValue ? EntitySummary.ControllerId.ToString() : null;
                }
                else
                {
                    return EntitySummary.SUId.HasValue ? EntitySummary.SUId.ToString() : null;
                }
            }
            set
            {
                if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.RRDB || EntitySummary.ProductFamily==ProductFamily.RRDB3E))
                {
                    // Null or whitespace clears the field. Any other text goes through
                    // Convert.ToInt32, which throws FormatException for non-numeric text and
                    // OverflowException outside the int range, leaving the field unchanged.
                    EntitySummary.RepeaterId = string.IsNullOrWhiteSpace(value) ? null : Convert.ToInt32(value, CultureInfo.CurrentCulture);
                }
                else if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.DMR3 || EntitySummary.ProductFamily == ProductFamily.DMR3Peer  || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2))
                {
                    EntitySummary.ControllerId = string.IsNullOrWhiteSpace(value) ? null : Convert.ToInt32(value, CultureInfo.CurrentCulture);
                }
                else
                {
                    EntitySummary.SUId = string.IsNullOrWhiteSpace(value) ? null : Convert.ToInt32(value, CultureInfo.CurrentCulture);
                }
                RaisePropertyChanged("DeviceID");

                // Bound views are also asked to re-read DeviceIDToolTip after every ID change.
                RaisePropertyChanged("DeviceIDToolTip");
            }
        }

        [CopyPasteIdentify("IsRedundancyGroupIdEditable", true)]
        public string RedundancyGroupId
        {
            get { return GetRedundancyGroupId(); }
            set
            {
                // Maps the two combo labels to stored numbers: the first label becomes 0, the
                // second becomes 1, and null clears the field.
                if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.RRDB || EntitySummary.ProductFamily == ProductFamily.RRDB3E))
                {
                    if (value == null)
                    {
                        EntitySummary.RedundancyGroupId = null;
                    }
                    else if (value == Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect1)
                    {
                        EntitySummary.RedundancyGroupId = 0;
                    }
                    else if (value == Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect2)
                    {
                        EntitySummary.RedundancyGroupId = 1;
                    }

                    // Raised even when the text matched neither label. In that case the stored
                    // number is left as it was.
                    RaisePropertyChanged("RedundancyGroupId");
                }
                else if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.DMR3
                    || EntitySummary.ProductFamily == ProductFamily.DMR3Peer  || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2))
                {
                    // The DMR3 families keep their group in ControllerRedundancyGroupId with the
                    // same label-to-number mapping. For any other family the setter stores nothing
                    // and raises no notification.
                    if (value == null)
                    {
                        EntitySummary.ControllerRedundancyGroupId = null;
                    }
                    else if (value == Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect1)
                    {
                        EntitySummary.ControllerRedundancyGroupId = 0;
                    }
                    else if (value == Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect2)
                    {
                        EntitySummary.ControllerRedundancyGroupId = 1;
                    }

                    RaisePropertyChanged("RedundancyGroupId");
                }
            }
        }

        private string GetRedundancyGroupId()
        {
            if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.RRDB
                || EntitySummary.ProductFamily == ProductFamily.RRDB3E))
            {
                return GetRedundancyGroupIdRepeater();
            }

            if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.DMR3
                || EntitySummary.ProductFamily == ProductFamily.DMR3Peer || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2))
            {
                return GetRedundancyGroupIdDmr3();
            }

            // Families without redundancy groups, including a null family, show the NA text.
            return Resources.NA;
        }

        private string GetRedundancyGroupIdRepeater()
        {
            // Converts the stored number back to a label. 0 gives the first label and 1 gives the
            // second. A missing value, or a number such as 2 written through
            // RedundancyGroupIdIndex, reads as null.
            if (!EntitySummary.RedundancyGroupId.HasValue)
            {
                return null;
            }

            if (EntitySummary.RedundancyGroupId.Value == 0)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect1;
            }

            if (EntitySummary.RedundancyGroupId.Value == 1)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect2;
            }

            return null;
        }

        private string GetRedundancyGroupIdDmr3()
        {
            // Same mapping as the repeater variant, applied to ControllerRedundancyGroupId.
            if (!EntitySummary.ControllerRedundancyGroupId.HasValue)
            {
                return null;
            }

            if (EntitySummary.ControllerRedundancyGroupId.Value == 0)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect1;
            }

            if (EntitySummary.ControllerRedundancyGroupId.Value == 1)
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect2;
            }

            return null;
        }

        /// <summary>
        /// This is used to support Copy and Paste.  When pasting, the RedundancyGroupId will not be set.
        /// </summary>
        /// <remarks>
        /// This should only be used by copy/past and import/export logic.  This will bypass the rules for setting the RedundancyGroupId,
        /// and won't do ListView refreshes or validations.
        /// </remarks>
        [CopyPasteIdentify(false)]
        public int? RedundancyGroupIdIndex
        {
            get
            {
                // Returns the stored number as it is, from the same field the label property uses
                // for each family, and null for other families.
                if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.RRDB
                    || EntitySummary.ProductFamily == ProductFamily.RRDB3E))
                {
                    return EntitySummary.RedundancyGroupId.HasValue ? EntitySummary.RedundancyGroupId : null;
                }

                if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.DMR3
                    || EntitySummary.ProductFamily == ProductFamily.DMR3Peer || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2))
                {
                    return EntitySummary.ControllerRedundancyGroupId.HasValue ? EntitySummary.ControllerRedundancyGroupId : null;
                }

                return null;
            }
            set
            {
                // Stores any number without checking it against the two labels. For families other
                // than RRDB, RRDB3E and the DMR3 set, the value is dropped without notification.
                if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.RRDB || EntitySummary.ProductFamily == ProductFamily.RRDB3E))
                {
                    EntitySummary.RedundancyGroupId = value;

                    RaisePropertyChanged("RedundancyGroupIdIndex");
                }
                else if (EntitySummary.ProductFamily.HasValue && (EntitySummary.ProductFamily == ProductFamily.DMR3
                    || EntitySummary.ProductFamily == ProductFamily.DMR3Peer || EntitySummary.ProductFamily == ProductFamily.DMR3Peer2))
                {
                    EntitySummary.ControllerRedundancyGroupId = value;

                    RaisePropertyChanged("RedundancyGroupIdIndex");
                }
            }
        }

        /// <summary>
        /// Name of Configuration file that was imported.
        /// </summary>
        [CopyPasteIdentify(false)]
        public string ConfigurationName
        {
            get
            {
                return EntitySummary.ConfigurationName;
            }
            set
            {
                // The raw value is compared before normalising. Setting null while the stored name
                // is empty therefore still writes and notifies.
                if (value != EntitySummary.ConfigurationName)
                {
                    // Null or whitespace names are stored as an empty string, never as null.
                    EntitySummary.ConfigurationName = (string.IsNullOrWhiteSpace(value)) ? string.Empty : value;
                    RaisePropertyChanged("ConfigurationName");
                }
            }
        }
        /// <summary>
        /// Name of System to create on RR.
        /// </summary>
        [CopyPasteIdentify(false)]
        public string SystemName
        {
            get
            {
                return EntitySummary.DMR3SystemAlias;
            }
            set
            {
                // Notifies only when the alias actually differs from the stored one.
                if (value != EntitySummary.DMR3SystemAlias)
                {
                    EntitySummary.DMR3SystemAlias = value;
                    RaisePropertyChanged("SystemName");
                }
            }
        }
        /// <summary>
        /// SystemID to create on RR.
        /// </summary>
        [CopyPasteIdentify(false)]
        public string SystemId
        {
            get
            {
                // SystemID may be null (Trunking systems will not have one)
                return EntitySummary.NetworkId != null ? EntitySummary.NetworkId.Value.ToString(CultureInfo.CurrentCulture) : null;
            }
            set
            {
                // Parsed with the current culture. Non-numeric text throws FormatException before
                // anything is stored.
                int systemId = Convert.ToInt32(value, CultureInfo.CurrentCulture);

                // When NetworkId is null, the comparison with an int is always unequal, so the
                // first assignment always stores and notifies.
                if (systemId != EntitySummary.NetworkId)
                {
                    EntitySummary.NetworkId = systemId;

                    RaisePropertyChanged("SystemId");
                }
            }
        }

        /// <summary>
        /// SiteID to create on RR.
        /// </summary>
        [CopyPasteIdentify(false)]
        public string SiteId
        {
            get
            {
                // SiteID may be null (will display as 'N.A.')
                if (EntitySummary.SiteId != null)
                {
                    return EntitySummary.SiteId.ToString();
                }

                // Only plain DMR3, not the peer families, shows "0" for a missing site. Every
                // other family shows the NA text.
                if (this.productFamily == ProductFamily.DMR3)
                {
                    return "0";
                }

                return Resources.NA;
            }
        }

        [CopyPasteIdentify("IsDMR3AuthenticationKeyEditable", 1, true)]
        public string DMR3AuthenticationKey
        {
            get
            {
                // These five families have no authentication key and always display NA, whatever
                // bytes are stored.
                if (EntitySummary.ProductFamily == ProductFamily.RRDB ||
                    EntitySummary.ProductFamily == ProductFamily.RRDB3E ||
                    EntitySummary.ProductFamily == ProductFamily.DMR3 ||
                    EntitySummary.ProductFamily == ProductFamily.DMR3Peer2 ||
                    EntitySummary.ProductFamily == ProductFamily.DMR3Peer)
                {
                    return Resources.NA;
                }

                string hex = string.Empty;

                if (EntitySummary.DMR3AuthenticationKey != null)
                {
                    StringBuilder sb = new StringBuilder();

                    // Each byte becomes two uppercase hex digits. For example, bytes {0x0A, 0xBC}
                    // give "0ABC".
                    for (int index = 0; index < EntitySummary.DMR3AuthenticationKey.Length; index++)
                    {
                        sb.Append(EntitySummary.DMR3AuthenticationKey[index].ToString("X2", CultureInfo.CurrentCulture));
                    }
                    hex = sb.ToString();
                }

                // A null key reads as null, while an empty byte array reads as an empty string.
                return (EntitySummary.DMR3AuthenticationKey == null)
                    ? null : hex;
            }
            set
            {
                // Null, empty text or the NA label clears the stored key, so the NA text shown by
                // the getter can be written back without being parsed.
                if (value == null || string.IsNullOrEmpty(value) || value == Pritatro.CommonCPS.ResourceRepository.Resources.NA)
                {
                    EntitySummary.DMR3AuthenticationKey = null;
                    RaisePropertyChanged("DMR3AuthenticationKey");
                    return;
                }

                value = value.ToUpper(CultureInfo.CurrentCulture);

                int byteCount = 0;

                // Have to have an even number of digits in hex string to convert into a BYTE
                if ((value.Length % 2) != 0)
                {
                    // An odd digit count gets a leading zero so that digits pair up into bytes.
                    // For example, "ABC" becomes "0ABC", which gives two bytes.
                    value = value.Insert(0, "0");
                }

                byteCount = value.Length / 2;

                // string array of hex bytes
                char[] charArray = value.ToCharArray();
                byte[] result = new byte[byteCount];

                // Each byte is built from a pair of characters: the first is parsed as the high
                // nibble and shifted left 4, the second is ORed in as the low nibble. For example,
                // "BC" gives (0xB << 4) | 0xC = 0xBC = 188. A non-hex character makes byte.Parse
                // throw FormatException, and nothing is stored.
                for (int index = 0; index < byteCount; ++index)
                {
                    int pos = index * 2;

                    result[index] = (byte)((byte.Parse(new string(charArray.Skip(pos).Take(1).ToArray()),
                        System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture) << 4) |
                        (byte.Parse(new string(charArray.Skip(pos + 1).Take(1).ToArray()),
                            System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture)));
                }

                if (result != EntitySummary.DMR3AuthenticationKey)
                {
                    EntitySummary.DMR3AuthenticationKey = result;

                    RaisePropertyChanged("DMR3AuthenticationKey");
                }
            }
        }

        [CopyPasteIdentify(false)]
        public Guid? RadioID
        {
            get { return EntitySummary.RadioUuid; }
            set { EntitySummary.RadioUuid = value; }
        }

        [CopyPasteIdentify(false)]
        public ProductFamily? productFamily
        {
            // Reads and writes the record's family directly with no notification. Changing it
            // switches which fields DeviceID, RedundancyGroupId, UniqueID and the message and
            // display properties use.
            get { return EntitySummary.ProductFamily; }
            set { EntitySummary.ProductFamily = value; }
        }

        [CopyPasteIdentify(false)]
        public string RadioAlias
        {
            get { return EntitySummary.RadioAlias; }
            set
            {
                EntitySummary.RadioAlias = value;
                RaisePropertyChanged("RadioAlias");
            }
        }

        [CopyPasteIdentify(false)]
        public string SystemType
        {
            // Returns the same Trunking label for every record.
            get { return Resources.Trunking; }
        }

        /// <summary>
        /// Not displayed on the UI.  Zone Configuration/Config View Selection Filtered.
        /// </summary>
        [CopyPasteIdentify(false)]
        public PcrSystemSubType? SubSystemType
        {
            get
            {
                // The stored int is cast to the enum without a range check, so a number with no
                // named member still comes back as that cast value.
                return EntitySummary.DMR3FNEType.HasValue ? (PcrSystemSubType)EntitySummary.DMR3FNEType : null;
            }
            set
            {
                // Both sides are compared as int?, so setting null over a stored null, or the same
                // member again, raises nothing.
                if ((value.HasValue ? (int?)value.GetValueOrDefault() : null) != EntitySummary.DMR3FNEType)
                {
                    EntitySummary.DMR3FNEType = (value.HasValue ? (int?)value.GetValueOrDefault() : null);
                    RaisePropertyChanged("SubSystemType");
                }
            }
        }

        /// <summary>
        /// ComboBox values
        /// </summary>
        [CopyPasteIdentify(false)]
        public ObservableCollection<string> RedundancyGroupIDs
        {
            // A new two-item collection is built on every read. Its order matches the setter
            // mapping: index 0 is the first label and index 1 is the second.
            get { return new ObservableCollection<string>(){Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect1,
            Pritatro.CommonCPS.ResourceRepository.Resources.RMC_RedundancyGroupIdSelect2}; }
        }

        /// <summary>
        /// JobStatus is used in Zone Config View for filtering logic.
        /// </summary>
        [CopyPasteIdentify(false)]
        public JobStatus? JobStatus
        {
            get { return EntitySummary.JobStatus; }
            set
            {
                EntitySummary.JobStatus = value;
                RaisePropertyChanged("JobStatus");
            }
        }

        [CopyPasteIdentify(false)]
        public bool IsRadioIDEditable { get; set; }

        [CopyPasteIdentify(false)]
        public bool IsDMR3AuthenticationKeyEditable { get; set; }

        [CopyPasteIdentify(false)]
        public bool IsRedundancyGroupIdEditable { get; set; }

        [CopyPasteIdentify(false)]
        public bool IsEditable { get; set; }

        [CopyPasteIdentify(false)]
        public ValueEditType RedundancyGroupIdEditType { get; set; }

        [CopyPasteIdentify(false)]
        public string DeviceIDMask { get; set; }
        /// <summary>
        /// Error strings are assigned from outside this class, checked through Validate by the
        /// indexer, IsValidRecord and InvalidFieldErrorInfo, and reset by CleanErrors.
        /// </summary>
        [CopyPasteIdentify(false)]
        public string DeviceIDError { get; set; }
        [CopyPasteIdentify(false)]
        public string RedundancyGroupIdError { get; set; }
        [CopyPasteIdentify(false)]
        public string DMR3AuthenticationKeyError { get; set; }

        /// <summary>
        /// Track Unique ID/Zone
        /// </summary>
        [CopyPasteIdentify(false)]
        public int? LastUniqueID { get; set; }

        [CopyPasteIdentify(false)]
        public int UniqueID
        {
            get
            {
                // Packs the identifying numbers of the record into one int. A null family, or
                // missing parts for the chosen family, gives 0.
                if (EntitySummary.ProductFamily.HasValue)
                {
                    switch (EntitySummary.ProductFamily.Value)
                    {
                        case (ProductFamily.RRDB):
                        case (ProductFamily.RRDB3E):
                            {
                                if (EntitySummary.SiteId != null && EntitySummary.RepeaterId != null && EntitySummary.RedundancyGroupId != null)
                                {
                                    // Key constructed: SiteId+RepeaterId+RedundancyGroup
                                    return ((EntitySummary.SiteId.Value << 6)
                                        + (EntitySummary.RepeaterId.Value << 1)
                                        + EntitySummary.RedundancyGroupId.Value);
                                }
                                return 0;
                            }
                        case (ProductFamily.DMR3):
                        case (ProductFamily.DMR3Peer):
                        case (ProductFamily.DMR3Peer2):
                            {
                                if (EntitySummary.ControllerId != null && EntitySummary.ControllerRedundancyGroupId != null)
                                {
                                    // Example: ControllerId 7 with group 1 gives (7 << 1) + 1 =
                                    // 15. With group 0 it gives 14.
                                    return (EntitySummary.ControllerId.Value << 1)
                                        + EntitySummary.ControllerRedundancyGroupId.Value;
                                }
                                return 0;
                            }
                        default:
                            {
                                // Other families use the subscriber ID directly, or 0 when it is
                                // missing.
                                return (EntitySummary.SUId != null ? EntitySummary.SUId.Value : 0);
                            }
                    }
                }
                return 0;
            }
        }

        #endregion

        private PCRRadioSystemSummary EntitySummary
        {
            get
            {
                // Typed view of the base Entity, used by every property in this class to reach the
                // record.
                return this.Entity;
            }
        }

        public override string this[string propertyName]
        {
            get
            {
                // Per-property error lookup for binding. Only the three fields that have error
                // strings are checked, and every other name reports an empty string.
                switch (propertyName)
                {
                    case "RedundancyGroupId":
                        return Validate(this.RedundancyGroupIdError) ? String.Empty : Error;
                    case "DeviceID":
                        return Validate(this.DeviceIDError) ? String.Empty : Error;
                    case "DMR3AuthenticationKey":
                        return Validate(this.DMR3AuthenticationKeyError) ? String.Empty : Error;
                    default:
                        return string.Empty;
                }
            }
        }

        public override bool IsValidRecord()
        {
            // The base checks run first. Because && short-circuits, the three field checks are
            // skipped once an earlier check fails.
            bool result = base.IsValidRecord();

            result = result && Validate(this.RedundancyGroupIdError) && Validate(this.DMR3AuthenticationKeyError) && Validate(this.DeviceIDError);

            return result;
        }

        public override Dictionary<string, string> InvalidFieldErrorInfo()
        {
            // Dictionary.Add throws ArgumentException if the base result already holds one of the
            // three keys added below.
            Dictionary<string, string> inValidFieldInfoDictionary = base.InvalidFieldErrorInfo();

            if (!Validate(this.RedundancyGroupIdError))
            {
                inValidFieldInfoDictionary.Add("RedundancyGroupId", this.Error);
            }

            if (!Validate(this.DMR3AuthenticationKeyError))
            {
                inValidFieldInfoDictionary.Add("DMR3AuthenticationKey", this.Error);
            }

            if (!Validate(this.DeviceIDError))
            {
                inValidFieldInfoDictionary.Add("DeviceID", this.Error);
            }

            return inValidFieldInfoDictionary;
        }

        public PCRRadioSystemSummary GetRawObject()
        {
            // Returns the wrapped record itself. Changes made through it skip every change
            // notification in this class.
            return EntitySummary;
        }

        public override void CleanErrors()
        {
            // The base errors are cleared first, then the three field error strings are reset to
            // empty.
            base.CleanErrors();

            this.RedundancyGroupIdError = string.Empty;
            this.DeviceIDError = string.Empty;
            this.DMR3AuthenticationKeyError = string.Empty;
        }
    }
}
