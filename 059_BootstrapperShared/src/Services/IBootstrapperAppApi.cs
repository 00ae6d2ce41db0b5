using Bootstrapper.Shared.DTOs;
using Bootstrapper.Shared.Enums;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Represents the internal business logic class for the custom bootstrapper application.
    /// </summary>
    public interface IBootstrapperAppApi
    {
        /// <summary>
        /// Gets the bootstrapper application data.
        /// </summary>
        IBootstrapperApplicationData BaManifest { get; }

        /// <summary>
        /// Gets the bootstrapper command.
        /// </summary>
        IBootstrapperCommand Command { get; }

        /// <summary>
        /// Returns a flat list of components that should be displayed in the User Interface (Summary View).
        /// Filters out hidden components (like internal OS prerequisites).
        /// </summary>
        List<ComponentInfoDto> GetVisibleComponentsForUi();

        /// <summary>
        /// Includes hidden prerequisites as well as the components shown in the UI.
        /// </summary>
        List<ComponentInfoDto> GetComponents();

        /// <summary>
        /// Per the HResult rule, failed components are those whose apply HRESULT is negative.
        /// </summary>
        List<ComponentInfoDto> GetFailedComponentsInfo();

        List<ComponentInfoDto> GetPlannedComponentsForUi();

        List<string> GetProcessNamesToCheck();

        /// <summary>
        /// Gets a list of process names that are currently running for a given collection of process name candidates.
        /// </summary>
        /// <param name="processNames">The process names to check.</param>
        /// <returns>A list of processes that are running.</returns>
        List<string> GetRunningProcesses(IEnumerable<string> processNames);

        /// <summary>
        /// Calculates the total space required (for in-memory components).
        /// </summary>
        /// <remarks>
        /// For Auto Update only, additional space (to the prerequisite components) needs to be calculated.
        /// </remarks>
        double CalculateRequiredDiskSpace();

        /// <summary>
        /// The result is in bytes.
        /// </summary>
        long GetAvailableDiskSpace(string path);

        bool CreateLogPackage(string destinationPath);

        /// <summary>
        /// Returns true only when the requested action is Install or Repair.
        /// </summary>
        bool IsComponentRequestedForInstallOrRepair(string packageId);

        /// <summary>
        /// Checks whether a folder exists.
        /// </summary>
        /// <param name="folderName">The name of the folder to check.</param>
        /// <returns><see langword="true"/> if the folder with <paramref name="folderName"/> exists, <see langword="false"/> otherwise.</returns>
        bool DoesFolderExist(string folderName);

        /// <summary>
        /// Gets the folder path.
        /// </summary>
        /// <param name="folderName">The name of the folder.</param>
        /// <returns>The folder path.</returns>
        string GetFolderPath(string folderName);

        string GetBootstrapperDirectory();

        /// <summary>
        /// Starts planning; the result arrives later through the PlanCompleted event.
        /// </summary>
        void PlanAction(LaunchAction action);

        void ProcessUserCancellation();

        /// <summary>
        /// The fromUser flag separates a user selection from a change made by the program itself.
        /// </summary>
        void ProcessSetComponentStateRequest(string packageId, ComponentActionState action, bool fromUser);

        /// <summary>
        /// Sets the installation folder.
        /// </summary>
        /// <param name="selectedPath">The installation path.</param>
        void UpdateInstallationPath(string selectedPath);

        void ProcessUserCancelRequest();
    }
}
