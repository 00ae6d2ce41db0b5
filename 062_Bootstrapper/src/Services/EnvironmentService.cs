/*
 * Exposes the process's processor count and OS version from System.Environment.
 */
using System;
using Bootstrapper.Services.Abstractions;

namespace Bootstrapper.Services;

public class EnvironmentService : IEnvironmentService
{
    public int ProcessorCount => Environment.ProcessorCount;
    public OperatingSystem OsVersion => Environment.OSVersion;
}
