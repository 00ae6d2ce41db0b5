/*
 * Read-only view over the top-level GeneralSettings record for the node it is built with. The
 * record is looked up on first use and cached. Each property or method reads its field again on
 * every call, so the values follow the current settings.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings.Assist
{
    internal class GeneralSettingsFields : IGeneralSettingsFields
    {
        readonly INode _self;

        private IRecord _generalSettings;
        IRecord GeneralSettings
        {
            get
            {
                // A null lookup result is not cached, so the lookup is tried again on the next
                // access.
                if (_generalSettings == null)
                {
                    _generalSettings = _self.GetFirstRecordOfTopLevel("GeneralSettings");
                }
                return _generalSettings;
            }
        }
        public string OperationMode => GeneralSettings.GetChildNotNull<IListField>("BR_VOTINGMODE").Value;

        public bool AnalogMicAGC => GeneralSettings.GetChildNotNull<IBoolField>("RC_INTMICAGCEN").IsBoolFieldEnabled();

        public bool AnalogAccessoryMicAGC => GeneralSettings.GetChildNotNull<IBoolField>("RP_EXTMICANAGC").IsBoolFieldEnabled();

        public bool DigitalMicAGC => GeneralSettings.GetChildNotNull<IBoolField>("RC_DGTLMICAGCEN").IsBoolFieldEnabled();

        /// <summary>
        /// Reads the same GPS_GPSEN field as GnssEnabled does when nullAsTrue is false.
        /// </summary>
        public bool Gps => GeneralSettings.GetChildNotNull<IBoolField>("GPS_GPSEN").IsBoolFieldEnabled();

        public GeneralSettingsFields(INode self)
        {
            // A null node is rejected at once, since every getter depends on it.
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.InvalidArguments, nameof(self));
        }

        public bool DisableAllTonesEnabled()
        {
            return GeneralSettings.GetChildNotNull<IBoolField>("RC_DISABLEALLT").IsBoolFieldEnabled();
        }

        public bool DisableAllLEDsEnabled()
        {
            return GeneralSettings.GetChildNotNull<IBoolField>("RC_DISENLED").IsBoolFieldEnabled();
        }

        public bool GnssEnabled(bool nullAsTrue = false)
        {
            if (nullAsTrue)
            {
                // GetChild with as yields null when the field is missing or is not a bool field,
                // and that null goes to IsBoolFieldNullOrEnabled instead of being required.
                return (GeneralSettings.GetChild("GPS_GPSEN") as IBoolField).IsBoolFieldNullOrEnabled();
            }
            return GeneralSettings.GetChildNotNull<IBoolField>("GPS_GPSEN").IsBoolFieldEnabled();
        }

        public bool TopDisplayChannelAliasEnabled()
        {
            return GeneralSettings.GetChildNotNull<IBoolField>("RC_TOPDISPLAYCHANNELALIASENABLE").IsBoolFieldEnabled();
        }
    }
}
