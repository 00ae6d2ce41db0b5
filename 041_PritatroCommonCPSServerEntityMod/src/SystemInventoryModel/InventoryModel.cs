/*
 * Holds system and device inventory data, with each device's derived views computed from its raw
 * stored values. Inventory groups changed and deleted devices into three kinds, each holding
 * InventoryDevice subclasses. On every read, a device turns its ChangeIndicator bitmask into
 * ModifiedIndicator flags and filters AllLicenses into CfsLicenses. Repeater and Subscriber also
 * pick an SMA value from the same licenses. Nothing is cached, so setting the raw properties
 * changes the derived ones at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.SystemInventoryModel
{
    public class SystemInfo
    {
        public Guid? SystemUuid { get; set; }

        public string SystemName { get; set; }

        public int SystemId { get; set; }

        public string SetName { get; set; }

        public string SystemAccessKey { get; set; }

        public bool? IsRemoteSystemAccessEnabled { get; set; }

        public long? Version { get; set; }
    }

    public class Inventory
    {
        public long FromVersion { get; set; }

        /// <summary>
        /// Each device group starts with its own empty instance, so callers can add devices without
        /// null checks.
        /// </summary>
        public InventoryModel.InventoryDevices Cmsses { get; set; } = new InventoryModel.InventoryDevices();

        public InventoryModel.InventoryDevices Repeaters { get; set; } = new InventoryModel.InventoryDevices();

        public InventoryModel.InventoryDevices Subscribers { get; set; } = new InventoryModel.InventoryDevices();
    }

    namespace InventoryModel
    {
        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        public class InventoryDevices
        {
            public List<InventoryDevice> Modified { get; set; } = new List<InventoryDevice>();

            public List<InventoryDevice> Deleted { get; set; } = new List<InventoryDevice>();
        }

        public class License
        {
            public int Id { get; set; }

            public int Status { get; set; }

            public int? Count { get; set; }

            /// <summary>
            /// Returns the highest Id among licenses with Status 8 and Id from 1000 to 1080,
            /// reduced modulo 1000. For example, Ids 1003 and 1012 both at status 8 give 1012 %
            /// 1000 = 12. It returns null for a null list or when no license matches.
            /// </summary>
            public static int? GetSMA(List<License> allLicenses)
            {
                List<License> SMALicenses = allLicenses == null ? null :
                                allLicenses.Where(SmaLicensePredicate).ToList();

                if (SMALicenses == null || SMALicenses.Count == 0)
                {
                    return null;
                }

                return SMALicenses.Max(s => s.Id) % 1000;
            }

            /// <summary>
            /// Keeps licenses outside the SMA Id range and drops Id 2000, sorted by ascending Id.
            /// For example, Ids 2000, 5, 1010 and 3 give 3, 5. A null input gives null, but an
            /// input with no survivors gives an empty list.
            /// </summary>
            public static List<License> GetCfsLicenses(List<License> allLicenses)
            {
                if (allLicenses == null)
                {
                    return null;
                }

                return allLicenses.Where(CfsLicensePredicate).OrderBy(x => x.Id).ToList();
            }

            /// <summary>
            /// The &amp;&amp; binds tighter than ||, so a license is excluded when its Id is in
            /// 1000..1080 or is exactly 2000; Status is not looked at here. Each access builds a
            /// new delegate.
            /// </summary>
            private static Func<License, bool> CfsLicensePredicate =>
                license =>
                    !(license.Id >= 1000 && license.Id <= 1080 || license.Id == 2000);

            /// <summary>
            /// The Id range equals the one CfsLicensePredicate excludes, so a license counted for
            /// SMA never appears in CfsLicenses.
            /// </summary>
            private static Func<License, bool> SmaLicensePredicate =>
                license =>
                    license.Status == 8 && license.Id >= 1000 && !(license.Id > 1080);
        }

        public abstract class InventoryDevice
        {
            public string UUID { get; set; }

            public string Alias { get; set; }

            public string ModelNumber { get; set; }

            public string SerialNumber { get; set; }

            /// <summary>
            /// Rebuilt from ChangeIndicator on each read, so changes made to the returned object
            /// are not kept.
            /// </summary>
            public ModifiedIndicator Modified => ModifiedIndicator.Create(ChangeIndicator);

            /// <summary>
            /// Recomputed from AllLicenses on each read; it is null when AllLicenses is null.
            /// </summary>
            public List<License> CfsLicenses => License.GetCfsLicenses(AllLicenses);

            public int? ChangeIndicator { get; set; }

            public List<License> AllLicenses { get; set; }

            public PCRSystemInventoryOperationType OperationType { get; set; }
        }

        public class Cmss : InventoryDevice
        {
            public int? Redundancy { get; set; }

            public string RedundancyDescription => GetRedundancyDescription(Redundancy);

            public string HardwareId { get; set; }

            /// <summary>
            /// Recomputed from TrunkingControllerIpAddress on each read; an empty or null address
            /// gives an empty string.
            /// </summary>
            public string Address => GetCmssKvmAddress(TrunkingControllerIpAddress);

            public string TrunkingControllerIpAddress { get; set; }

            /// <summary>
            /// A static list, so all instances share the same list object.
            /// </summary>
            public static List<ProductFamily> ProductFamilies { get; } =
                new List<ProductFamily>
                {
                    ProductFamily.PCR_Live_Full_System
                };

            /// <summary>
            /// Maps 0 to "primary" and 1 to "redundant"; null and every other value give null.
            /// </summary>
            private static string GetRedundancyDescription(int? redundancy)
            {
                if (redundancy != null)
                {
                    switch (redundancy)
                    {
                        case 0: return "primary";

                        case 1: return "redundant";
                    }
                }

                return null;
            }

            /// <summary>
            /// To get CMSS KVM IP Address by CMSS IP Address (this is PCR specific algorithm here)
            /// </summary>
            /// <param name="trunkingControllerIpAddress">The trunking controller IP address</param>
            /// <returns>CMSS KVM IP Address</returns>
            private string GetCmssKvmAddress(string trunkingControllerIpAddress)
            {
                if (string.IsNullOrEmpty(trunkingControllerIpAddress))
                {
                    return string.Empty;
                }

                // IPAddress.Parse throws on text that is not an address, so a malformed
                // TrunkingControllerIpAddress makes reading Address throw.
                byte[] ip = IPAddress.Parse(trunkingControllerIpAddress).GetAddressBytes();
                ip[3]++; // This is PCR specific algorithm here
                return new IPAddress(ip).ToString();
            }
        }

        public class Repeater : InventoryDevice
        {
            public int? RadioId { get; set; }

            public string FwVersion { get; set; }

            /// <summary>
            /// Recomputed from AllLicenses on each read.
            /// </summary>
            public int? SMA => License.GetSMA(AllLicenses);

            public int? WarrantyDate { get; set; }

            public static List<ProductFamily> ProductFamilies { get; } =
                new List<ProductFamily>
                {
                    ProductFamily.PCR,
                    ProductFamily.PCR_BC
                };
        }

        public class Subscriber : InventoryDevice
        {
            public int? RadioId { get; set; }
            public string FwVersion { get; set; }
            public int? SMA => License.GetSMA(AllLicenses);
            public int? WarrantyDate { get; set; }

            public static List<ProductFamily> ProductFamilies { get; } =
                new List<ProductFamily>
                {
                    ProductFamily.APX,
                    ProductFamily.XTS,
                    ProductFamily.CPS_AW_Lite,
                    ProductFamily.WAVE,
                    ProductFamily.Live
                };
        }

        public class ModifiedIndicator
        {
            public bool Codeplug { get; set; }
            public bool Firmware { get; set; }
            public bool LanguagePacks { get; set; }
            public bool VoiceAnnouncement { get; set; }
            public bool TextToSpeech { get; set; }
            public bool BluetoothSensor { get; set; }
            public bool Features { get; set; }
            public bool Packages { get; set; }

            /// <summary>
            /// A null indicator gives all flags false. Otherwise each flag reads one
            /// ChangeIndicator member. The names do not all match: Features reads OPTIONS, Firmware
            /// reads UCM_FW and Packages reads TXT_MSG_TEMPLATE.
            /// </summary>
            public static ModifiedIndicator Create(int? changeIndicator)
            {
                if (changeIndicator == null)
                {
                    return new ModifiedIndicator();
                }
                else
                {
                    return new ModifiedIndicator
                    {
                        BluetoothSensor = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.BLUETOOTH_SENSOR),
                        Codeplug = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.CODEPLUG),
                        Features = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.OPTIONS),
                        Firmware = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.UCM_FW),
                        LanguagePacks = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.LANGUAGE_PACKS),
                        Packages = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.TXT_MSG_TEMPLATE),
                        TextToSpeech = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.TEXT_TO_SPEECH),
                        VoiceAnnouncement = IsChangeIndicatorOn((int) changeIndicator, CommonDBConstants.ChangeIndicator.VOICE_ANNOUNCEMENT)
                    };
                }
            }

            private static bool IsChangeIndicatorOn(int value, ChangeIndicator changeBit)
            {
                // True only when every bit of changeBit is set in value. For example, value 5 with
                // a bit of 4 gives 5 & 4 = 4, which is true, and with a bit of 2 gives 0, which is
                // false.
                return (value & (int)changeBit) == (int)changeBit;
            }
        }
    }
}
