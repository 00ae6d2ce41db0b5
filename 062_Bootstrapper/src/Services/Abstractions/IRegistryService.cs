/*
 * Contract for reading one named registry value under a key path as a string.
 */
namespace Bootstrapper.Services.Abstractions;

public interface IRegistryService
{
    public string GetRegistryKeyValue(string keyPath, string registryKey);
}
