/*
 * Abstracts reading one named value at a registry key path as text.
 */
namespace HardwareInfoService.RegistryService
{
    public interface IRegistryService
    {
        string GetRegistryKeyValue(string keyPath, string registryKey);
    }
}
