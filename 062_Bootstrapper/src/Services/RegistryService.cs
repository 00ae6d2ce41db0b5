/*
 * Reads one value from HKEY_LOCAL_MACHINE through the 64-bit registry view and returns it as a
 * string.
 */
using Bootstrapper.Services.Abstractions;
using Microsoft.Win32;
using System.Security;
using System.Security.AccessControl;

namespace Bootstrapper.Services;

public class RegistryService : IRegistryService
{
    public string GetRegistryKeyValue(string keyPath, string registryKey)
    {
        var result = string.Empty;

        try
        {
            using var localMachineXLhKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

            // ExecuteKey asks for read access. A missing subkey or value becomes an empty string,
            // as does any exception.
            using var localMachineXlSubKey = localMachineXLhKey.OpenSubKey(keyPath, RegistryRights.ExecuteKey);

            result = localMachineXlSubKey?.GetValue(registryKey)?.ToString() ?? string.Empty;
        }
        catch
        {
            return result;
        }

        return result;
    }
}
