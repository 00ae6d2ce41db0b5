/*
 * Models a radio listed for a software operation, copied from a device summary. It also decides,
 * per operation mode, whether the item's identity data is complete enough to use. The base type
 * accepts every mode. The ASTRO variant demands model number, codeplug version and software
 * version for Upgrade. The PCR variant also demands TanapaNumber and a Region for Upgrade or
 * Recover. No property raises a change notice, so a bound view does not refresh when these are
 * set.
 */
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SRODeviceItem : UIModelBase
    {
        private string _codeplugVersion;
        private string _softwareVersion;
        private string _modelNumber;
        private string _tanapaNumber;
        private SROConnectionMode _connectionMode;
        /// <summary>
        /// Password starts as an empty string rather than null.
        /// </summary>
        private string _password = string.Empty;

        /// <summary>
        /// Copies the summary's values once; SerialNumber and IPAddress are fixed from then on,
        /// while the other values can be overwritten through their setters.
        /// </summary>
        public SRODeviceItem(DeviceInfoSummary DeviceInfo, SROConnectionMode connectionMode)
        {
            SerialNumber = DeviceInfo.SerialNumber;
            IPAddress = DeviceInfo.IPAddress;
            _connectionMode = connectionMode;
            _codeplugVersion = DeviceInfo.CodeplugVersion;
            _softwareVersion = DeviceInfo.SoftwareVersion;
            _modelNumber = DeviceInfo.ModelNumber;
            _tanapaNumber = DeviceInfo.TanapaNumber;
        }

        public string SerialNumber { get; }

        public string CodeplugVersion
        {
            get => _codeplugVersion;
            set
            {
                if (_codeplugVersion != value)
                {
                    _codeplugVersion = value;
                }
            }
        }

        public string SoftwareVersion
        {
            get => _softwareVersion;
            set
            {
                if (_softwareVersion != value)
                {
                    _softwareVersion = value;
                }
            }
        }

        public string IPAddress { get; }

        public SROConnectionMode ConnectionMode
        {
            get => _connectionMode;
            set
            {
                if (value != _connectionMode)
                {
                    _connectionMode = value;
                }
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (value != _password)
                {
                    _password = value;
                }
            }
        }

        public string TanapaNumber
        {
            get => _tanapaNumber;
            set
            {
                if (value != _tanapaNumber)
                {
                    _tanapaNumber = value;
                }
            }
        }

        public string ModelNumber
        {
            get => _modelNumber;
            set
            {
                if (value != _modelNumber)
                {
                    _modelNumber = value;
                }
            }
        }

        /// <summary>
        /// Base rule: every device counts as complete in every mode.
        /// </summary>
        public virtual bool IsSRODeviceItemIntegrated(SROOperationMode operationMode)
        {
            return true;
        }
    }


    public class ASTROSRODeviceItem : SRODeviceItem
    {
        public ASTROSRODeviceItem(DeviceInfoSummary DeviceInfo, SROConnectionMode connectionMode) : base(DeviceInfo, connectionMode) { }


        public override bool IsSRODeviceItemIntegrated(SROOperationMode operationMode)
        {
            if (operationMode == SROOperationMode.Upgrade)
            {
                // Upgrade needs a model number, codeplug version and software version; any null or
                // empty one fails the check, while other modes always pass.
                if (string.IsNullOrEmpty(ModelNumber) || string.IsNullOrEmpty(CodeplugVersion) || string.IsNullOrEmpty(SoftwareVersion))
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class PCRSRODeviceItem : SRODeviceItem
    {
        public int? Region { get; set; }

        public PCRSRODeviceItem(DeviceInfoSummary DeviceInfo, SROConnectionMode connectionMode) : base(DeviceInfo, connectionMode) { }

        public override bool IsSRODeviceItemIntegrated(SROOperationMode operationMode)
        {
            // Example: a PCR item with all strings filled but Region null returns false for
            // Upgrade and Recover, yet true for any other mode.
            if (operationMode == SROOperationMode.Upgrade || operationMode == SROOperationMode.Recover)
            {
                if (string.IsNullOrEmpty(ModelNumber) || string.IsNullOrEmpty(TanapaNumber) || !Region.HasValue || string.IsNullOrEmpty(CodeplugVersion) || string.IsNullOrEmpty(SoftwareVersion))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
