/*
 * Contract for reading processor count, CPU name and operating system version.
 */
using System;

namespace Bootstrapper.Shared.Services
{
    public interface ISystemInfoService
    {
        int GetProcessorCount();
        string GetCpuName();
        OperatingSystem GetOperatingSystemVersion();
    }
}
