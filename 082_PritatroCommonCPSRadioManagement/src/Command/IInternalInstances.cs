/*
 * Contract for the service handles a command works with, all exposed as read-only properties; the
 * performance measurer is the only one that can be replaced, through UpdatePerformanceMeasurer.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using RMCBLL.Interfaces;

    /// <summary>
    /// The services a command works with; InternalInstances resolves each on first read.
    /// </summary>
    public interface IInternalInstances
    {
        IInteraction Interaction { get; }

        ILocalService LocalService { get; }

        IPcrLocalService PcrLocalService { get; }

        IValidationUiServiceBase UiValidateService { get; }

        IConfigEditorService ConfigEditorService { get; }

        IPerformanceMeasurer PerformanceMeasurer { get; }

        /// <summary>
        /// Qualified with SharedServices to pick that namespace's IServerAccessor among the
        /// imported namespaces.
        /// </summary>
        SharedServices.IServerAccessor ServerAccessor { get; }

        IServiceContainer ServiceContainer { get; }

        IRadioFeatureOperation RadioFeatureOperation { get; }

        IEditorOperations EditorOperations { get; }

        IFeatureOperations FeatureOperations { get; }

        void UpdatePerformanceMeasurer(IPerformanceMeasurer performanceMeasurer);
    }
}
