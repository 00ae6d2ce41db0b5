/*
 * Drives the task pane from the shared batch-op collection. ShowJobDetail maps a batch op to a
 * container id through GetBatchOpCommand and loads its summary from the local service. It turns
 * deleted or failed containers into exceptions, switches the main module, and only then navigates
 * to a details view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

using MCPSResources = Pritatro.CommonCPS.ResourceRepository.Resources;
using MCPSModuleNames = Pritatro.CommonCPS.RadioManagement.Global.ModuleNames;
using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// The task pane: the job containers of the batch ops (BatchOpModelCollection), a double-click opens
    /// the job container's details in the Job module.
    /// </summary>
    [Export]
    public class TasksViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// MEF supplies both services. They pass to the base, which provides the CommandHandler
        /// used in ShowJobDetail.
        /// </summary>
        [ImportingConstructor]
        public TasksViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {
            // Context is the shared BatchOpModelCollection instance, so every pane shows the same
            // batch ops.
            Context = BatchOpModelCollection.Instance;
            ShowJobDetailCommand = new DelegateCommand<JobContainer>(ShowJobDetail);
        }

        public DelegateCommand<JobContainer> ShowJobDetailCommand { get; }

        /// <summary>
        /// Opens the server job container behind the batch op, as SROErrorMessageViewModel opens its job.
        /// </summary>
        private void ShowJobDetail(JobContainer batchOpContainer)
        {
            try
            {
                // The unboxing expects the command to return a Guid. Any other result throws, and
                // the catch below reports it.
                var jobContainerId = (Guid)CommandHandler.GetBatchOpCommand.Execute(batchOpContainer);
                var jobContainerDTO = LocalServiceProxy.GetInstance().LocalService.GetJobContainerSummary(jobContainerId);
                // A null summary means no container with that id was found.
                if (jobContainerDTO == null)
                {
                    throw new LegacyCommonException(MCPSResources.RMC_JobJobContainerDeleted);
                }

                var jobContainer = jobContainerDTO.ToUiModel();
                // A container that loaded with an initialization error is not opened. Its error
                // text goes into the reported message.
                if (!string.IsNullOrEmpty(jobContainer.InitializationError))
                {
                    string message = string.Format(CultureInfo.CurrentCulture, MCPSResources.RMC_Create_JobContainer_Error, jobContainer.InitializationError);
                    throw new LegacyCommonException(CommonErrorCode.AddJobLoadJobContainerFailed, message);
                }

                CommandProxy.GetInstance().NavigateToMainModuleCommand.Execute(MCPSModuleNames.Job);
                // Navigation may leave another module active, and then no details view is opened.
                if (RuntimeInfo.ActiveMainModule == MCPSModuleNames.Job)
                {
                    // Parameters are key=value strings: ID 42 and name Night give "ID=42" and
                    // "Name=Night".
                    var jobParameter = new List<string> { "ID=" + jobContainer.ID.Value, "Name=" + jobContainer.ContainerName };
                    NavigationHelper.Go(jobContainer.ForReadWrite ? ViewNames.ProgrammingDetailsView : ViewNames.OperationalDetailsView, jobParameter);
                }
            }
            catch (Exception ex)
            {
                // Every exception from the steps above, including the two thrown on purpose, is
                // handled here instead of leaving the command.
                ExceptionHandler.Receive(ex, true);
            }
        }
    }
}
