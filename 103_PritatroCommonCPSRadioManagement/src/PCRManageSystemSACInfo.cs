/*
 * Wraps one SACRecordSummary so a grid can edit it. Each property reads a field of the record and
 * substitutes a fixed fallback for a null flag, priority or domain. Writes go through Update,
 * which stores and notifies only when the new value differs from what the getter returns.
 * CreateNewPCRManageSystemSACInfo fills a new record with those same fallback values. Error texts
 * and editability flags are set from outside; the indexer turns the two error texts into
 * per-property errors, and CleanErrors empties them. GetRawObject shares the live record, while
 * GetCloneOfEntity hands out a copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// One SAC record (subscriber access control) of a PCR system: the radio, its device type and
    /// the calls it may make. Unset values read as the values the record is stored with
    /// (SACRecordSummary.ConvertTo). The validators set the editable flags, masks and errors.
    /// </summary>
    public class PCRManageSystemSACInfo : EntityWrapper<SACRecordSummary>
    {
        /// <summary>
        /// Starts from an empty record, so every nullable field is unset and each property reads
        /// its fallback.
        /// </summary>
        public PCRManageSystemSACInfo()
            : base(new SACRecordSummary())
        {
        }

        /// <summary>
        /// A null record is replaced by a new empty one, so Entity is never null.
        /// </summary>
        public PCRManageSystemSACInfo(SACRecordSummary summary)
            : base(summary ?? new SACRecordSummary())
        {
        }

        /// <summary>
        /// A new record of the given device type with the default call permissions.
        /// </summary>
        public static PCRManageSystemSACInfo CreateNewPCRManageSystemSACInfo(SACDeviceType deviceType)
        {
            // Each explicit value equals the fallback its property's getter uses, so the new
            // record reads the same as an empty one but stores the values instead of nulls.
            return new PCRManageSystemSACInfo(new SACRecordSummary
            {
                DeviceType = deviceType,
                EnableOnSystem = true,
                QueuePriority = 6,
                UserDomainID = 0,
                BroadcastVoiceCall = false,
                CallAlert = true,
                GroupDataCall = false,
                GroupVoiceCall = true,
                IndividualDataCall = true,
                IndividualVoiceCall = true,
                InitiateStunRevive = false,
                MultiSiteAllCall = false,
                RadioCheckTX = false,
                StatusCall = false,
                SystemAllCallTx = false,
                KillRX = true,
                KillTx = false,
                DgnaRx = false,
                Preempt = false,
                ReceiveIndividualVoiceCall = true,
                ReceiveRemoteMonitor = true,
                ReceiveStunRevive = true,
                ReceiveTelephoneCall = true,
                EmergencyCall = true,
                RemoteMonitor = false,
                ShortDataCall = false,
                SiteAllCall = false,
                TelephoneCall = false,
                VoiceInterruptTX = false,
                VIEA = false,
            });
        }

        /// <summary>
        /// Reads the record's Uuid directly; unlike the other properties, setting it raises no
        /// change notification.
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return EntitySummary.Uuid;
            }

            set
            {
                // A null ID leaves the stored Uuid unchanged.
                if (value.HasValue)
                {
                    EntitySummary.Uuid = value.Value;
                }
            }
        }

        /// <summary>
        /// Guids and strings have no fallback, so an unset record reads null for them.
        /// </summary>
        public Guid? SystemUuid { get => EntitySummary.SystemUuid; set => Update(value, SystemUuid, v => EntitySummary.SystemUuid = v); }

        public Guid? RadioUuid { get => EntitySummary.RadioUuid; set => Update(value, RadioUuid, v => EntitySummary.RadioUuid = v); }

        public Guid? SACSiteSelUuid { get => EntitySummary.SACSiteSelUuid; set => Update(value, SACSiteSelUuid, v => EntitySummary.SACSiteSelUuid = v); }

        public Guid? TelephoneGatewayUuid { get => EntitySummary.TelephoneGatewayUuid; set => Update(value, TelephoneGatewayUuid, v => EntitySummary.TelephoneGatewayUuid = v); }

        public Guid? RecordingSiteUuid { get => EntitySummary.RecordingSiteUuid; set => Update(value, RecordingSiteUuid, v => EntitySummary.RecordingSiteUuid = v); }

        /// <summary>
        /// SerialNumber and PhysicalSerialNumber are stored separately; nothing here keeps them in
        /// step.
        /// </summary>
        public string SerialNumber { get => EntitySummary.SerialNumber; set => Update(value, SerialNumber, v => EntitySummary.SerialNumber = v); }

        public string PhysicalSerialNumber { get => EntitySummary.PhysicalSerialNumber; set => Update(value, PhysicalSerialNumber, v => EntitySummary.PhysicalSerialNumber = v); }

        /// <summary>
        /// The radio (device) ID of the record.
        /// </summary>
        public int DeviceID { get => EntitySummary.RadioID; set => Update(value, DeviceID, v => EntitySummary.RadioID = v); }

        public string RadioAlias { get => EntitySummary.RadioAlias; set => Update(value, RadioAlias, v => EntitySummary.RadioAlias = v); }

        /// <summary>
        /// The SACDeviceType member name; the grid and the validators work with the name.
        /// </summary>
        public string DeviceType { get => EntitySummary.DeviceType?.ToString(); set => Update(value, DeviceType, v => EntitySummary.DeviceType = string.IsNullOrEmpty(v) ? null : (SACDeviceType)Enum.Parse(typeof(SACDeviceType), v)); }

        /// <summary>
        /// With an empty record, setting EnabledOnSystem to true matches the fallback, so Update
        /// returns early, the field stays null and no notification is raised.
        /// </summary>
        public bool EnabledOnSystem { get => EntitySummary.EnableOnSystem ?? true; set => Update(value, EnabledOnSystem, v => EntitySummary.EnableOnSystem = v); }

        /// <summary>
        /// A null priority reads as 6 and a null domain as 0, the same numbers
        /// CreateNewPCRManageSystemSACInfo stores.
        /// </summary>
        public int QueuePriority { get => EntitySummary.QueuePriority ?? 6; set => Update(value, QueuePriority, v => EntitySummary.QueuePriority = v); }

        public int UserDomainID { get => EntitySummary.UserDomainID ?? 0; set => Update(value, UserDomainID, v => EntitySummary.UserDomainID = v); }

        /// <summary>
        /// The flags that fall back to true are CallAlert, GroupVoiceCall, IndividualDataCall,
        /// IndividualVoiceCall, KillRX, the four Receive flags and EmergencyCall; they mirror the
        /// true values set in CreateNewPCRManageSystemSACInfo, and every other flag falls back to
        /// false.
        /// </summary>
        public bool BroadcastVoiceCall { get => EntitySummary.BroadcastVoiceCall ?? false; set => Update(value, BroadcastVoiceCall, v => EntitySummary.BroadcastVoiceCall = v); }

        public bool CallAlert { get => EntitySummary.CallAlert ?? true; set => Update(value, CallAlert, v => EntitySummary.CallAlert = v); }

        public bool GroupDataCall { get => EntitySummary.GroupDataCall ?? false; set => Update(value, GroupDataCall, v => EntitySummary.GroupDataCall = v); }

        public bool GroupVoiceCall { get => EntitySummary.GroupVoiceCall ?? true; set => Update(value, GroupVoiceCall, v => EntitySummary.GroupVoiceCall = v); }

        public bool IndividualDataCall { get => EntitySummary.IndividualDataCall ?? true; set => Update(value, IndividualDataCall, v => EntitySummary.IndividualDataCall = v); }

        public bool IndividualVoiceCall { get => EntitySummary.IndividualVoiceCall ?? true; set => Update(value, IndividualVoiceCall, v => EntitySummary.IndividualVoiceCall = v); }

        public bool InitiateStunRevive { get => EntitySummary.InitiateStunRevive ?? false; set => Update(value, InitiateStunRevive, v => EntitySummary.InitiateStunRevive = v); }

        public bool MultiSiteAllCall { get => EntitySummary.MultiSiteAllCall ?? false; set => Update(value, MultiSiteAllCall, v => EntitySummary.MultiSiteAllCall = v); }

        public bool RadioCheckTX { get => EntitySummary.RadioCheckTX ?? false; set => Update(value, RadioCheckTX, v => EntitySummary.RadioCheckTX = v); }

        public bool StatusCall { get => EntitySummary.StatusCall ?? false; set => Update(value, StatusCall, v => EntitySummary.StatusCall = v); }

        public bool SystemAllCallTx { get => EntitySummary.SystemAllCallTx ?? false; set => Update(value, SystemAllCallTx, v => EntitySummary.SystemAllCallTx = v); }

        public bool KillRX { get => EntitySummary.KillRX ?? true; set => Update(value, KillRX, v => EntitySummary.KillRX = v); }

        public bool KillTx { get => EntitySummary.KillTx ?? false; set => Update(value, KillTx, v => EntitySummary.KillTx = v); }

        public bool DgnaRx { get => EntitySummary.DgnaRx ?? false; set => Update(value, DgnaRx, v => EntitySummary.DgnaRx = v); }

        public bool Preempt { get => EntitySummary.Preempt ?? false; set => Update(value, Preempt, v => EntitySummary.Preempt = v); }

        public bool ReceiveIndividualVoiceCall { get => EntitySummary.ReceiveIndividualVoiceCall ?? true; set => Update(value, ReceiveIndividualVoiceCall, v => EntitySummary.ReceiveIndividualVoiceCall = v); }

        public bool ReceiveRemoteMonitor { get => EntitySummary.ReceiveRemoteMonitor ?? true; set => Update(value, ReceiveRemoteMonitor, v => EntitySummary.ReceiveRemoteMonitor = v); }

        public bool ReceiveStunRevive { get => EntitySummary.ReceiveStunRevive ?? true; set => Update(value, ReceiveStunRevive, v => EntitySummary.ReceiveStunRevive = v); }

        public bool ReceiveTelephoneCall { get => EntitySummary.ReceiveTelephoneCall ?? true; set => Update(value, ReceiveTelephoneCall, v => EntitySummary.ReceiveTelephoneCall = v); }

        public bool EmergencyCall { get => EntitySummary.EmergencyCall ?? true; set => Update(value, EmergencyCall, v => EntitySummary.EmergencyCall = v); }

        public bool RemoteMonitor { get => EntitySummary.RemoteMonitor ?? false; set => Update(value, RemoteMonitor, v => EntitySummary.RemoteMonitor = v); }

        public bool ShortDataCall { get => EntitySummary.ShortDataCall ?? false; set => Update(value, ShortDataCall, v => EntitySummary.ShortDataCall = v); }

        public bool SiteAllCall { get => EntitySummary.SiteAllCall ?? false; set => Update(value, SiteAllCall, v => EntitySummary.SiteAllCall = v); }

        public bool TelephoneCall { get => EntitySummary.TelephoneCall ?? false; set => Update(value, TelephoneCall, v => EntitySummary.TelephoneCall = v); }

        public bool VoiceInterruptTX { get => EntitySummary.VoiceInterruptTX ?? false; set => Update(value, VoiceInterruptTX, v => EntitySummary.VoiceInterruptTX = v); }

        public bool VIEA { get => EntitySummary.VIEA ?? false; set => Update(value, VIEA, v => EntitySummary.VIEA = v); }

        /// <summary>
        /// The editability flags, masks, tool tips and error texts are plain auto-properties kept
        /// outside the record, and setting them raises no change notification.
        /// </summary>
        public bool IsRadioIDEditable { get; set; }

        public bool IsPSNEditable { get; set; }

        public bool IsSNEditable { get; set; }

        public bool IsRadioAliasEditable { get; set; }

        public bool IsUserDomainIDEditable { get; set; }

        public bool IsUserDomainOutRange { get; set; }

        public string DeviceIDMask { get; set; }

        public string DeviceIDRangeToolTip { get; set; }

        /// <summary>
        /// DeviceIDError and DomainIDError are what the indexer passes to Validate for DeviceID and
        /// UserDomainID.
        /// </summary>
        public string DeviceIDError { get; set; }

        public string UserDomainIDMask { get; set; }

        public string DomainIDRangeToolTip { get; set; }

        public string DomainIDError { get; set; }

        /// <summary>
        /// Alias for the base Entity, used by every record-backed property above.
        /// </summary>
        private SACRecordSummary EntitySummary
        {
            get { return Entity; }
        }

        /// <summary>
        /// Only DeviceID and UserDomainID report errors: each passes its stored error text to
        /// Validate and returns an empty string when Validate is true, otherwise the wrapper's
        /// Error. Every other name yields an empty string.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "DeviceID":
                        return Validate(DeviceIDError) ? string.Empty : Error;
                    case "UserDomainID":
                        return Validate(DomainIDError) ? string.Empty : Error;
                    default:
                        return string.Empty;
                }
            }
        }

        public override void CleanErrors()
        {
            // The base clearing runs first, then both error texts are emptied, so the indexer next
            // checks empty texts.
            base.CleanErrors();
            DeviceIDError = string.Empty;
            DomainIDError = string.Empty;
        }

        /// <summary>
        /// Gets the live record itself, not a copy.
        /// </summary>
        public SACRecordSummary GetRawObject()
        {
            // Edits made to the returned record bypass Update, so no change notification is raised
            // for them.
            return EntitySummary;
        }

        /// <summary>
        /// Gets a separate copy of the record that can be changed without touching this wrapper.
        /// </summary>
        public SACRecordSummary GetCloneOfEntity()
        {
            // Clone returns object, so the result is cast back to the record type.
            return (SACRecordSummary)Entity.Clone();
        }

        /// <summary>
        /// Stores a changed value in the record and notifies it; an equal value changes nothing.
        /// </summary>
        private void Update<T>(T value, T current, Action<T> store, [CallerMemberName] string propertyName = null)
        {
            // EqualityComparer<T>.Default compares Guid?, string, int and bool by value, so
            // setting SerialNumber to an equal string raises nothing.
            if (EqualityComparer<T>.Default.Equals(value, current))
            {
                return;
            }
            // Storing before raising lets listeners read the new value when they receive the
            // property name.
            store(value);
            // CallerMemberName fills propertyName with the calling property's name, such as
            // QueuePriority, since the setters never pass it.
            RaisePropertyChanged(propertyName);
        }
    }
}
