/*
 * Contract for the operating system name and total physical memory size.
 */
namespace Bootstrapper.Services.Abstractions;

public interface IWmiService
{
    string GetOperatingSystem();
    ulong GetTotalPhysicalMemory();
}
