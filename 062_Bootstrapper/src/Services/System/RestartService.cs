/*
 * Restarts the machine by starting shutdown.exe through IProcessRunner. The attempt and any
 * failure are written through IBootstrapperService.
 */
using Bootstrapper.UI.Services.Abstractions;
using System;
using Bootstrapper.Shared.Services;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Services.System;

public class RestartService : IRestartService
{
    private readonly IBootstrapperService _bootstrapperService;
    private readonly IProcessRunner _processRunner;

    public RestartService(IBootstrapperService bootstrapperService, IProcessRunner processRunner)
    {
        _bootstrapperService = bootstrapperService;
        _processRunner = processRunner;
    }

    /// <summary>
    /// Initiates a system restart immediately by running shutdown.exe.
    /// </summary>
    public void RestartNow()
    {
        try
        {
            _bootstrapperService.Log(LogLevel.Standard, "UI is initiating system restart via shutdown.exe.");
            // /r = restart, /t 5 = delay 5s, /f = force close apps
            _processRunner.Start("shutdown.exe", "/r /t 5 /f");
        }
        catch (Exception ex)
        {
            // Failures from logging or starting the process inside the try are logged here, not
            // rethrown. The caller gets no failure signal.
            _bootstrapperService.Log(LogLevel.Error, $"Failed to initiate system restart: {ex.Message}");
        }
    }
}
