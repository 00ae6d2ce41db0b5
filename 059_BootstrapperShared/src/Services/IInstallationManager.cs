/*
 * Contract for tracking the install flow through detection, planning and apply; callers forward
 * each engine phase, error and cancellation to its handlers.
 */
using System;
using WixToolset.BootstrapperApplicationApi;
using Bootstrapper.Shared.Enums;

namespace Bootstrapper.Shared.Services
{
    public interface IInstallationManager
    {
        InstallFlowState CurrentState { get; }

        /// <summary>
        /// Picks the requested state for one package from its detected state, the engine's
        /// recommendation, the requested action and prerequisite status.
        /// </summary>
        RequestState DeterminePackagePlanState(
            string packageId,
            PackageState currentState,
            RequestState recommendedState,
            ComponentActionState requestedAction,
            bool isPrerequisite);

        event EventHandler<InstallFlowState> StateChanged;

        void HandleDetectionStart();
        void HandleDetectionComplete(int status);
        void HandlePlanStart();
        bool HandlePlanResult(int status);
        void HandleApplyBegin();
        void HandleApplyComplete(int status);
        void HandleError(int errorCode, string errorMessage);
        void HandleUserCancel();
        void LogSystemInformation();
    }
}
