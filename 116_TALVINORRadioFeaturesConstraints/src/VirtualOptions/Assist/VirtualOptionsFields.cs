/*
 * Exposes feature flags of the VirtualRadioOptions record as read-only booleans through
 * IVirtualOptionsFields. The record is found from the node given to the constructor and kept once
 * found. Each property then reads one named field of it on every access, so values reflect the
 * record's current state rather than a snapshot. Most properties pass a bool field to
 * IsBoolFieldEnabled; the Bluetooth sensor property reads a list field and checks its key.
 */
namespace TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using System;

    /// <summary>
    /// Each instance is bound to one node, and once the options record is found it is not looked up
    /// again.
    /// </summary>
    internal class VirtualOptionsFields : IVirtualOptionsFields
    {
        /// <summary>
        /// Node used to locate the options record; it is non-null once the constructor returns.
        /// </summary>
        private readonly BL.Core.Interface.INode _self;

        /// <summary>
        /// Cache for the options record, null until a lookup returns a record.
        /// </summary>
        private BL.Core.Interface.IRecord _virtualRadioOptions;

        private BL.Core.Interface.IRecord VirtualRadioOptions
        {
            get
            {
                // A null result leaves the cache empty, so the lookup repeats on each access until
                // a record exists.
                if (this._virtualRadioOptions == null)
                {
                    this._virtualRadioOptions = this._self.GetFirstRecordOfTopLevel("VirtualRadioOptions");
                }
                return this._virtualRadioOptions;
            }
        }

        /// <summary>
        /// The child is cast with as, so a child that is not an IBoolField reaches
        /// IsBoolFieldEnabled as null. Every boolean property down to
        /// OptionsBluetoothAudioAndRadioProgrammingEnabled follows this pattern with its own field
        /// name.
        /// </summary>
        public bool BasicPrivacyEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_FD_PRVCPB") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool EnhancedPrivacyEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_ENHPRIVACY") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool SymmetricEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_AESPRIVACY") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool OtarEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_OTAR") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool EnhancedGnssEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_ENHGPS") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool IndoorLocationEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_INDOORLOCATION") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool LcpExtendedEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_LCPEXTENDED") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool MsiTIEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_TRANSINT") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool DMRStandardTIEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_STDTRANSINT") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool IPSiteConnectEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_IPSITECON") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool CapacityPlusEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_CAPPLUS") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool LinkedCapacityPlusEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_LCP") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool SatelliteReceiverEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_SATELLITERECEIVER") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool DigitalEmergencyEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_DGTEMGR") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool Cps2025KhzEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_NA_TRBOCPS_25KHZ") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool CbFrequencyEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_CBFREQUENCY") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool OptionsDataServicesviaBluetoothEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_BTDATASERVICE") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool OptionsBluetoothAudioAndRadioProgrammingEnabled
        {
            get
            {
                return (this.VirtualRadioOptions.GetChild("OPTIONS_CFS_BTHSPPAN") as IBoolField).IsBoolFieldEnabled();
            }
        }

        public bool OptionsBluetoothSensorLicenseEnabled
        {
            get
            {
                // Unlike the other properties, this one reads through FieldsCollection with a
                // direct cast. A field of another type therefore throws InvalidCastException
                // instead of becoming null.
                string value = ((IListField)this.VirtualRadioOptions.FieldsCollection["CFS_BTGENERICSENSOR"]).Value;
                // string.Equals here is ordinal and case-sensitive, so only the exact keys
                // CFS_ENABLED and FREE count as enabled; any other key returns false.
                if (value.Equals("CFS_ENABLED") || value.Equals("FREE"))
                {
                    return true;
                }
                return false;
            }
        }

        public VirtualOptionsFields(BL.Core.Interface.INode self)
        {
            // A null node is rejected at construction with E_NODE_NULL, so the lazy lookup never
            // runs on a null node.
            this._self = self ?? throw new LegacyCommonException(CommonErrorCode.E_NODE_NULL, "self");
        }
    }
}
