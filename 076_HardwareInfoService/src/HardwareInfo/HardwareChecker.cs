/*
 * Gathers facts about the local Windows machine and checks them against fixed minimums, returning
 * formatted strings or ValidationResult objects. The CPU name and SQL Server data come from the
 * registry, memory and the OS caption from WMI, and disk space from DriveInfo. SQL Server lookups
 * go through the injected IRegistryService. A value under Instance Names\SQL names the instance
 * key, and the major number of that key's Setup PatchLevel drives both the version name and the
 * SQL checks. Nothing is cached, so every call reads the machine again.
 */
using System.Management;
using HardwareInfoService;
using Microsoft.Win32;
using HardwareInfoService.RegistryService;

namespace HardwareInfo
{
    public class HardwareChecker : IHardwareChecker
    {
        private const int SqlServer2025MajorVersion = 17;
        private const int SqlServer2022MajorVersion = 16;
        private const int SqlServer2019MajorVersion = 15;
        private const int SqlServer2017MajorVersion = 14;
        private const int SqlServer2016MajorVersion = 13;
        private const int SqlServer2014MajorVersion = 12;
        /// <summary>
        /// Maps a SQL Server major version, the first part of PatchLevel, to its display name for
        /// GetSqlServerVersion.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, string> SqlServerVersions =
            new Dictionary<int, string>()
            {
                { SqlServer2025MajorVersion, "SQL Server 2025" },
                { SqlServer2022MajorVersion, "SQL Server 2022" },
                { SqlServer2019MajorVersion, "SQL Server 2019" },
                { SqlServer2017MajorVersion, "SQL Server 2017" },
                { SqlServer2016MajorVersion, "SQL Server 2016" },
                { SqlServer2014MajorVersion, "SQL Server 2014" },
            };

        public const string SqlRegistryPath = @"SOFTWARE\Microsoft\Microsoft SQL Server";

        private static readonly Version SupportedSqlServerVersion = new Version(SqlServer2022MajorVersion, 0, 0);
        private readonly IRegistryService _registryService;

        public HardwareChecker(IRegistryService registryService)
        {
            _registryService = registryService;
        }

        public string GetCpuName()
        {
            // Reads only processor 0's name, and a missing key or value yields "Unknown.". This
            // reads Registry.LocalMachine directly rather than going through the injected registry
            // service.
            return Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0\")?.GetValue("ProcessorNameString")?.ToString() ?? "Unknown.";
        }

        public string GetSystemName()
        {
            ManagementObjectSearcher mos = new("SELECT Caption FROM Win32_OperatingSystem");
            // Takes the Caption of the first operating system object returned, and gives "Unknown"
            // when the query returns none.
            string result = mos.Get().Cast<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault()?.ToString() ?? "Unknown";
            return result ?? string.Empty;
        }

        public string GetRamSize()
        {
            // Converts bytes to gigabytes by dividing by 1024 three times, so 17179869184 bytes
            // gives 16.0. The 0.0 format rounds to one decimal with the current culture's
            // separator.
            double sizeInGb = GetTotalPhysicalMemory() / 1024d / 1024d / 1024d;
            return $"{sizeInGb:0.0}";
        }

        public string GetDiskSpace()
        {
            // Reports the single fixed drive with the most free space, not a sum over drives. The
            // helper returns -1 when no ready fixed drive exists.
            double freeSpaceInGb = GetSpaceOfPartitionSpaceWithMostFreeSpace();
            if (freeSpaceInGb < 0)
            {
                return "Unknown.";
            }

            return $"{freeSpaceInGb:0.0}";
        }

        public string GetAvailableSpaceInPath(string path)
        {
            DriveInfo driveInfo = new DriveInfo(path);

            // Removable, network and not-ready drives all come back as "Unknown.".
            if (driveInfo.IsReady && driveInfo.DriveType == DriveType.Fixed)
            {
                double availableFreeSpace = driveInfo.TotalFreeSpace / 1024d / 1024d / 1024d;
                return $"{availableFreeSpace:0.0}";
            }
            return "Unknown.";
        }

        public int GetSqlMajorVersion()
        {
            // The value stored under MOTORMSVR2 is the instance's key name, which is used below to
            // reach its Setup subkey. The shown registry service returns an empty string, not
            // null, when the value is absent.
            string registryKeyValue = _registryService.GetRegistryKeyValue($@"{SqlRegistryPath}\Instance Names\SQL", "MOTORMSVR2");

            if (string.IsNullOrEmpty(registryKeyValue))
            {
                // -1 means no instance, which ValidateSqlServerVersion treats as a pass.
                return -1;
            }

            string edition = _registryService.GetRegistryKeyValue($@"{SqlRegistryPath}\{registryKeyValue}\Setup", "Edition");
            string sqlVersion = _registryService.GetRegistryKeyValue($@"{SqlRegistryPath}\{registryKeyValue}\Setup", "PatchLevel");
            string[] versionMajorMinorBuild = sqlVersion.Split('.');
            // Only the major part is kept, so PatchLevel 16.0.1000.6 gives 16. An empty or
            // non-numeric PatchLevel leaves 0, which the callers treat as older than 2014.
            int.TryParse(versionMajorMinorBuild[0], out int parsedMajor);

            return parsedMajor;
        }

        public string GetSqlServerVersion()
        {
            string registryKeyValue = _registryService.GetRegistryKeyValue($@"{SqlRegistryPath}\Instance Names\SQL", "MOTORMSVR2");

            if (string.IsNullOrEmpty(registryKeyValue))
            {
                return "Not installed.";
            }

            string sqlVersion = _registryService.GetRegistryKeyValue($@"{SqlRegistryPath}\{registryKeyValue}\Setup", "PatchLevel");
            string[] versionMajorMinorBuild = sqlVersion.Split('.');
            int.TryParse(versionMajorMinorBuild[0], out int parsedMajor);
            SqlServerVersions.TryGetValue(parsedMajor, out string? sqlServerVersionName);

            // An unknown major, including 0 from a failed parse, falls back to the SQL Server 2022
            // name.
            if ((string.IsNullOrEmpty(sqlServerVersionName)))
            {
                SqlServerVersions.TryGetValue(SqlServer2022MajorVersion, out string? defaultSqlVersion);

                return defaultSqlVersion;
            }
            return sqlServerVersionName;
        }

        #region Validations

        public ValidationResult ValidateCpu()
        {
            ValidationResult validationResult = new ValidationResult();
            // Fewer logical processors than Consts.MinProcessorCount only warns and never fails.
            if (Environment.ProcessorCount < Consts.MinProcessorCount)
            {
                validationResult.Status = ValidationStatus.PassedWithWarning;
                validationResult.Message = "The specification of the installed CPU may negatively affect the performance of the application.";
                validationResult.MessageId = "IDS_POOR_CPU";
            }
            else
            {
                validationResult.Status = ValidationStatus.Passed;

            }

            return validationResult;
        }

        public ValidationResult ValidateRam()
        {
            ValidationResult validationResult = new ValidationResult();
            // Uses the same gigabyte conversion as GetRamSize. Memory below Consts.MinRamSize
            // warns but does not fail.
            if (GetTotalPhysicalMemory() / 1024d / 1024d / 1024d < Consts.MinRamSize)
            {
                validationResult.Status = ValidationStatus.PassedWithWarning;
                validationResult.Message = "Amount of system memory may interfere with product performance.";
                validationResult.MessageId = "IDS_LOW_SYSTEM_MEMORY";
            }
            else
            {
                validationResult.Status = ValidationStatus.Passed;

            }

            return validationResult;
        }

        public ValidationResult ValidateDiskSpace(int spaceRequiredInGb)
        {
            ValidationResult validationResult = new ValidationResult();

            // Sorts the most-free drive into two bands: below the requirement fails, and less than
            // 10 GB above it warns. With 20 required, 15 fails, 25 warns and 30 passes. The -1 for
            // no drive fails any non-negative requirement. The drives are enumerated again for the
            // second test.
            if (GetSpaceOfPartitionSpaceWithMostFreeSpace() < spaceRequiredInGb)
            {
                validationResult.Status = ValidationStatus.Failed;
                validationResult.MessageId = "IDS_NOT_ENOUGH_SPACE";
            }
            else if (GetSpaceOfPartitionSpaceWithMostFreeSpace() < spaceRequiredInGb + 10)
            {
                validationResult.Status = ValidationStatus.PassedWithWarning;
                validationResult.MessageId = "IDS_LOW_SPACE_LEFT";
            }
            else
            {
                validationResult.Status = ValidationStatus.Passed;
            }

            return validationResult;
        }

        public ValidationResult ValidateOsVersion()
        {
            OperatingSystem os = Environment.OSVersion;

            ValidationResult validationResult = new ValidationResult();
            // Anything before major version 10 fails. Windows 11 also reports major 10, so the
            // build splits the cases: builds under 20000 warn and higher builds pass.
            if (os.Version.Major < 10)
            {
                validationResult.Status = ValidationStatus.Failed;
                validationResult.MessageId = "IDS_OUTDATED_SYSTEM";
            }
            else if (os.Version is { Major: 10, Build: < 20000 })
            {
                validationResult.Status = ValidationStatus.PassedWithWarning;
                validationResult.MessageId = "IDS_W11_RECOMMENDED";
            }
            else
            {
                validationResult.Status = ValidationStatus.Passed;
            }

            return validationResult;
        }

        public ValidationResult ValidateSqlServerVersion()
        {

            ValidationResult validationResult = new ValidationResult();
            int sqlMajorVersion = GetSqlMajorVersion();
            // No instance passes. Majors up to 12 fail, including 0 from an unparsable PatchLevel.
            // Majors above 16 also fail, and only 13 to 16 pass.
            if (sqlMajorVersion == -1)
            {
                validationResult.Status = ValidationStatus.Passed;
                return validationResult;
            }
            else if (sqlMajorVersion <= SqlServer2014MajorVersion)
            {
                validationResult.Status = ValidationStatus.Failed;
                validationResult.MessageId = "IDS_OLDER_SQL_SERVER_INSTALLED";
            }
            else if (sqlMajorVersion > SqlServer2022MajorVersion)
            {
                validationResult.Status = ValidationStatus.Failed;
                validationResult.MessageId = "IDS_HIGHER_SQL_SERVER_INSTALLED";
            }
            else
            {
                validationResult.Status = ValidationStatus.Passed;
            }

            return validationResult;
        }

        public bool IsSqlServerGoingToBeUpgraded()
        {
            // True only for an installed major from 1 to 15, so -1 and 0 give false. The registry
            // is read once for each comparison.
            return GetSqlMajorVersion() > 0 && GetSqlMajorVersion() < SqlServer2022MajorVersion;
        }
        #endregion

        /// <summary>
        /// Sums TotalPhysicalMemory over every Win32_ComputerSystem result, and returns 0 when the
        /// query yields none.
        /// </summary>
        private ulong GetTotalPhysicalMemory()
        {
            ulong physicalMemory = 0;

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem"))
            {
                foreach (ManagementObject memory in searcher.Get())
                {
                    physicalMemory += Convert.ToUInt64(memory["TotalPhysicalMemory"]);
                }
            }

            return physicalMemory;
        }

        private double GetSpaceOfPartitionSpaceWithMostFreeSpace()
        {
            // Starting at -1 keeps the result negative when no drive qualifies, which the callers
            // read as unknown or insufficient.
            double maximumAvailableSpace = -1.0;
            foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
            {

                if (driveInfo is { IsReady: true, DriveType: DriveType.Fixed })
                {
                    double apasb = driveInfo.TotalFreeSpace / 1024d / 1024d / 1024d;
                    if (apasb > maximumAvailableSpace)
                    {
                        maximumAvailableSpace = apasb;
                    }
                }
            }

            return maximumAvailableSpace;
        }
    }

}
