/*
 * Reads a value from HKEY_LOCAL_MACHINE through the 64-bit registry view, whatever the process
 * bitness, with read access only. A missing key or value, or any exception, yields an empty
 * string, so callers never receive null.
 */
using System.Security.AccessControl;
using Microsoft.Win32;

namespace HardwareInfoService.RegistryService;

public class RegistryService : IRegistryService
{
    public string GetRegistryKeyValue(string path, string registryKey)
    {
        var result = string.Empty;

        try
        {
            using RegistryKey localMachineReg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            using RegistryKey processorKey = localMachineReg.OpenSubKey(path, RegistryRights.ExecuteKey)!;
            result = processorKey?.GetValue(registryKey)?.ToString() ?? string.Empty;

        }
        catch
        {
            return result;
        }

        return result;
    }
}
