/*
 * Queries WMI for the operating system caption and total physical memory. On any error it returns
 * "Unknown" or 0 instead of throwing, and writes the error message to the console.
 */
using System;
using System.Linq;
using System.Management;
using Bootstrapper.Services.Abstractions;

namespace Bootstrapper.Services;

public class WmiService : IWmiService
{
    public string GetOperatingSystem()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
            // Only the first Win32_OperatingSystem instance is used. No instance or a null Caption
            // also gives "Unknown".
            var os = searcher.Get().Cast<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault();
            return os?.ToString() ?? "Unknown";
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error querying WMI for OS Caption: " + ex.Message);
            return "Unknown";
        }
    }

    public ulong GetTotalPhysicalMemory()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
            var computerSystem = searcher.Get().Cast<ManagementObject>().FirstOrDefault();
            // TotalPhysicalMemory is in bytes. No instance gives 0, and so does a null property
            // value, because Convert.ToUInt64 turns null into 0.
            return computerSystem is null ? 0 : Convert.ToUInt64(computerSystem["TotalPhysicalMemory"]);
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error querying WMI for TotalPhysicalMemory: " + ex.Message);
            return 0;
        }
    }
}
