/*
 * Builds, for each connected device, the firmware packages it can take, and lets the user pick a
 * firmware and then a codeplug version for it. CreateDeviceUiPackageList matches each device
 * against every firmware-codeplug pair in the package groups and collects the matches in a
 * dictionary keyed by firmware version, seeded with a none entry. The resulting model keeps that
 * dictionary and lazily derives from it the codeplug version lists and the RDate text for each
 * firmware. Selecting a firmware swaps the codeplug list, the RDate and the selected codeplug;
 * GetSelectedPcrFirmwareCodeplugPair maps the selection back to its pair.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DeviceUiModelIncludingApplicablePackages : DeviceUiModel
    {
        /// <summary>
        /// Pairs a codeplug version string with the firmware-codeplug pair it came from; the none
        /// entry uses a null pair.
        /// </summary>
        public struct CodeplugPackageBinding
        {
            public readonly string CodeplugVersion;
            public readonly PCRFirmwareCodeplugPair Pair;
            public CodeplugPackageBinding(string codeplugVersion, PCRFirmwareCodeplugPair pair)
            {
                CodeplugVersion = codeplugVersion;
                Pair = pair;
            }
        }

        /// <summary>
        /// Element and attribute names read from each codeplug package description XML.
        /// </summary>
        public const string FromCodeplug = "STRUCTURE_FILE";
        public const string Version = "VERSION";
        /// <summary>
        /// Keyed by firmware version or by the none resource text. When built by
        /// CreateDeviceUiPackageList, each list holds distinct codeplug versions.
        /// </summary>
        private readonly Dictionary<string, List<CodeplugPackageBinding>> _packages;
        private Dictionary<string, ObservableCollection<string>> _packagesUi;
        private ObservableCollection<string> _codeplug;

        private KeyValuePair<string, ObservableCollection<string>> _selectedFirmware;
        private string _selectedCodeplug;
        private Dictionary<string, string> _firmwareRDatePairs;
        private string _RDate;

        /// <summary>
        /// The dictionary is kept by reference, and the lazy views built from it are not rebuilt if
        /// it changes later.
        /// </summary>
        public DeviceUiModelIncludingApplicablePackages(Dictionary<string, List<CodeplugPackageBinding>> packages) => _packages = packages;

        public KeyValuePair<string, ObservableCollection<string>> SelectedFirmware
        {
            get
            {
                // A default pair, with a null key and value, means nothing is chosen yet. The
                // getter then picks the none entry if present, otherwise the first entry, without
                // notifying or filling Codeplug. An empty dictionary makes First throw.
                if (_selectedFirmware.Equals(default(KeyValuePair<string, ObservableCollection<string>>)))
                {
                    if (_packages.ContainsKey(Resources.CPS2_Package_Default_None))
                    {
                        _selectedFirmware = new KeyValuePair<string, ObservableCollection<string>>(Resources.CPS2_Package_Default_None, PackagesUi[Resources.CPS2_Package_Default_None]);
                    }
                    else
                    {
                        _selectedFirmware = PackagesUi.First();
                    }
                }

                return _selectedFirmware;
            }
            set
            {
                // Skips only when the same pair is assigned again and a codeplug list is already
                // loaded, so the first assignment of the lazily chosen default still fills
                // Codeplug and RDate.
                if (_selectedFirmware.Equals(value) && (_codeplug != null))
                {
                    return;
                }

                _selectedFirmware = value;
                Codeplug = value.Value;
                // The key must exist in FirmwareRDatePairs, which has one entry per package key;
                // any other key throws KeyNotFoundException.
                RDate = FirmwareRDatePairs[value.Key];

                if (_codeplug != null)
                {
                    // Resets the codeplug choice to the first version of the new firmware; an
                    // empty version list would throw here.
                    SelectedCodeplug = _codeplug[0];
                }                    
            }
        }

        public string SelectedCodeplug
        {
            get
            {
                // Defaults to the first codeplug version once a list exists; this lazy fill raises
                // no notification.
                if (_selectedCodeplug == null && _codeplug != null)
                {
                    _selectedCodeplug = _codeplug[0];
                }
                return _selectedCodeplug;
            }

            set
            {
                if (_selectedCodeplug != value)
                {
                    _selectedCodeplug = value;
                    InvokeRaisePropertyChanged("SelectedCodeplug");
                }
            }
        }

        public Dictionary<string, ObservableCollection<string>> PackagesUi
        {
            get
            {
                if (_packagesUi == null)
                {
                    // Built once on first read: each firmware key maps to its codeplug version
                    // strings in list order, so the none key maps to a single none entry.
                    _packagesUi = _packages.ToDictionary(kv => kv.Key, kv => new ObservableCollection<string>((from t in kv.Value select t.CodeplugVersion)));
                }

                return _packagesUi;
            }
        }

        public string RDate
        {
            get
            {
                return _RDate;
            }
            set
            {
                if (_RDate != value)
                {
                    _RDate = value;
                    InvokeRaisePropertyChanged("RDate");
                }
            }
        }

        public Dictionary<string, string> FirmwareRDatePairs
        {
            get
            {
                if (_firmwareRDatePairs == null)
                {
                    // Only the first binding of each firmware supplies the text. The none entry,
                    // whose pair is null, maps to an empty string, and an empty list maps to null.
                    _firmwareRDatePairs = _packages.ToDictionary(c => c.Key, c => c.Value.Select(d=> d.Pair?.PCRFirmware.RDate.ToString() ?? string.Empty).FirstOrDefault());
                }

                return _firmwareRDatePairs;
            }
        }

        public PCRFirmwareCodeplugPair GetSelectedPcrFirmwareCodeplugPair()
        {
            // Reads the backing fields directly, so SelectedFirmware must have been set or read
            // first, otherwise the null key throws. An unmatched codeplug version yields null, and
            // so does the none entry.
            return _packages[_selectedFirmware.Key].Where(c=>c.CodeplugVersion == _selectedCodeplug).Select(t=>t.Pair).FirstOrDefault();
        }

        public ObservableCollection<string> Codeplug
        {
            get
            {
                return _codeplug;
            }

            set
            {
                if (!ReferenceEquals(_codeplug, value))
                {
                    _codeplug = value;
                    InvokeRaisePropertyChanged("Codeplug");
                }
            }
        }

        /// <summary>
        /// Throws when devices is null and skips null entries. Devices whose model and Tanapa
        /// number match no pair are dropped, and the method throws if none remain, so it never
        /// returns an empty list.
        /// </summary>
        public static ObservableCollectionFast<DeviceUiModel> CreateDeviceUiPackageList(IList<DeviceInfo> devices, List<Package> packageInfo)
        {
            if (devices == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.MethodArgumentEmptyError, "devices");
            }

            var result = new ObservableCollectionFast<DeviceUiModel>();

            foreach (var device in devices.Where(d => d != null))
            {
                var hit = false;
                // Each device starts with the none choice, so a device with no applicable firmware
                // still offers one entry.
                var firmwareUpdate = new Dictionary<string, List<CodeplugPackageBinding>>
                {
                    { 
                        Resources.CPS2_Package_Default_None,
                        new List<CodeplugPackageBinding>
                        {
                            new CodeplugPackageBinding(Resources.CPS2_Package_Default_None, null)
                        } 
                    }
                };

                foreach (var package in packageInfo)
                {
                    // Each package is cast to a pair group; any other Package type throws
                    // InvalidCastException.
                    var pcrFcPairGroup = (PCRFirmwareCodeplugPairGroup) package;

                    foreach (var pcrFcPair in pcrFcPairGroup.PCRFirmwareCodeplugPairs)
                    {
                        var codeplugPackageBinding = new List<CodeplugPackageBinding>();

                        var xmlDoc = new XmlDocument();
                        // Parses the codeplug package description as XML, and malformed XML
                        // throws. Version attributes under the structure element lose their dots,
                        // so "1.2.3" becomes "123", before they are compared with the device's
                        // codeplug version.
                        xmlDoc.LoadXml(pcrFcPair.PCRCodeplug.PackageDescription);
                        var root = xmlDoc.DocumentElement;

                        var fromCodeplugVersionList = new List<string>();
                        
                        if (root?[FromCodeplug] != null)
                        {
                            foreach (XmlNode internalNode in root[FromCodeplug].ChildNodes)
                            {
                                if (internalNode?.Attributes?[Version] != null)
                                {
                                    fromCodeplugVersionList.Add(internalNode.Attributes[Version].Value.Replace(".", ""));
                                }
                            }
                        }

                        // Trimming with a one-element default char array strips leading and
                        // trailing null characters from the Tanapa number.
                        if (pcrFcPair.PCRCodeplug.ModelNo == device.ModelNumber && pcrFcPair.PCRCodeplug.TanapaNo == device.TanapaNumber.Trim(new char[1]))
                        {
                            // A model and Tanapa match keeps the device in the result even if no
                            // pair passes the version and region checks below.
                            hit = true;

                            // The device must be a PCRDeviceInfo or the cast throws. A pair
                            // applies only when the device's codeplug version is listed as a
                            // source version and the regions match.
                            if (fromCodeplugVersionList.Contains(device.CodeplugVersion) && (pcrFcPairGroup.Region == ((PCRDeviceInfo)device).Region))
                            {
                                string firmwareKey = pcrFcPairGroup.FirmwareVersion;
                                // The first codeplug for a firmware key creates its list; later
                                // ones are appended only when their codeplug version is new, so
                                // the first pair seen for a version wins.
                                if(!firmwareUpdate.ContainsKey(firmwareKey))
                                {
                                    codeplugPackageBinding.Add(new CodeplugPackageBinding(pcrFcPairGroup.CodeplugVersion, pcrFcPair));
                                    firmwareUpdate.Add(firmwareKey, codeplugPackageBinding);
                                }
                                else if (!firmwareUpdate[firmwareKey].Select(p => p.CodeplugVersion).Contains(pcrFcPairGroup.CodeplugVersion))
                                {
                                    firmwareUpdate[firmwareKey].Add(new CodeplugPackageBinding(pcrFcPairGroup.CodeplugVersion, pcrFcPair));
                                }
                            }
                        }
                    }
                }

                if (hit)
                {
                    // Each kept device gets its own dictionary of choices.
                    result.Add(new DeviceUiModelIncludingApplicablePackages(firmwareUpdate)
                    {
                        Device = device,
                        ModelNumber = device.ModelNumber,
                        SerialNumber = device.SerialNumber,
                        IpAddress = device.ConnectionInfo.UniqueAddress,
                        TanapaNumber = device.TanapaNumber.Trim(new char[1]),
                    });
                }
            }

            // Reached when no device matched any package by model and Tanapa number.
            if (!result.Any())
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "The {0} is empty.", "deviceContexts");
                throw new Cps2Exception(Cps2ErrorCodes.CommonCpsError, errorMessage);
            }
            
            return result;
        }
    }
}
