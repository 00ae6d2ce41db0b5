/*
 * Contract supplying the processor count and the operating system version.
 */
using System;

namespace Bootstrapper.Services.Abstractions;

public interface IEnvironmentService
{
    int ProcessorCount { get; }
    OperatingSystem OsVersion { get; }
}
