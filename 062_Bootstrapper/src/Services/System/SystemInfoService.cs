/*
 * Answers hardware and operating system queries by delegation. Processor count and OS version come
 * from IEnvironmentService; the CPU name comes from IRegistryService.
 */
using Bootstrapper.Services.Abstractions;
using Bootstrapper.Shared;
using Bootstrapper.Shared.Services;
using System;

namespace Bootstrapper.Services.System;

public class SystemInfoService : ISystemInfoService
{
    private readonly IEnvironmentService _environmentService;
    private readonly IRegistryService _registryService;

    public SystemInfoService(IEnvironmentService environmentService, IRegistryService registryService)
    {
        _environmentService = environmentService;
        _registryService = registryService;
    }

    public int GetProcessorCount() => _environmentService.ProcessorCount;

    /// <summary>
    /// Reads ProcessorNameString under the key of processor index 0. With RegistryService, a
    /// missing value or a read error gives an empty string.
    /// </summary>
    public string GetCpuName()
    {
        // Hardware VO-related information accuired from registry
        return _registryService.GetRegistryKeyValue("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0\\", "ProcessorNameString");
    }
    public OperatingSystem GetOperatingSystemVersion() => _environmentService.OsVersion;
}
