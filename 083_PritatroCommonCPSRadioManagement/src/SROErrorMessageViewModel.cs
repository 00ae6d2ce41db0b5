/*
 * A popup view model that shows an error held in a shared context and lets the user jump from it
 * to the details of a job container given by a Guid. The navigate command loads the container
 * summary through the local service proxy and turns it into a UI model. It then switches the main
 * module to Job, opens the programming or operational details view, and closes the popup. Any
 * failure becomes text in the context's ExceptionMessage, and the popup stays open to show it. Any
 * other property change on the context clears that message and re-queries the command.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

using MCPSResources = Pritatro.CommonCPS.ResourceRepository.Resources;
using MCPSModuleNames = Pritatro.CommonCPS.RadioManagement.Global.ModuleNames;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class SROErrorMessageViewModel : PopoupViewModelBase
    {
        #region Constructor

        public SROErrorMessageViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,

            SROErrorMessageContext sroErrorMessageContext)

            : base(eventAggregator, commandHandler)
        {
            SROErrorMessageContext = sroErrorMessageContext;
            // No CanExecute predicate is given, so the command is always enabled; the command is
            // created before the handler below is attached because that handler calls
            // RaiseCanExecuteChanged on it.
            SRONavigateToJobViewCommand = new DelegateCommand<Guid?>(SRONavigateToJobView);

            SROErrorMessageContext.PropertyChanged += new PropertyChangedEventHandler(SROErrorMessageContext_PropertyChanged);
        }


        #endregion


        #region Properties
        public SROErrorMessageContext SROErrorMessageContext { get; set; }
        public DelegateCommand<Guid?> SRONavigateToJobViewCommand { get; set; }


        #endregion

        #region Delegate Commands
        public void SRONavigateToJobView(Guid? jobContainerId)
        {

            try
            {
                // A null id is ignored silently, and the popup stays open with no message.
                if (jobContainerId == null)
                {
                    return;
                }

                // The cast is valid because null was handled above. A null summary means the
                // container no longer exists, and throwing sends it through the catch so the
                // deleted-container text appears in the popup.
                var jobContainerDTO = LocalServiceProxy.GetInstance().LocalService.GetJobContainerSummary((Guid)jobContainerId);
                if (jobContainerDTO == null)
                {
                    throw new LegacyCommonException(MCPSResources.RMC_JobJobContainerDeleted);
                }

                var jobContainer = jobContainerDTO.ToUiModel();
                // A non-empty InitializationError means the UI model could not be built; its text
                // is placed into the create-container error message and thrown, so navigation
                // never starts.
                if (!string.IsNullOrEmpty(jobContainer.InitializationError))
                {
                    //if building job container failed, display error message and terminate the building process
                    string message = string.Format(CultureInfo.CurrentCulture,
                        MCPSResources.RMC_Create_JobContainer_Error,
                        jobContainer.InitializationError);

                    throw new LegacyCommonException(CommonErrorCode.AddJobLoadJobContainerFailed, message);
                }


                CommandProxy.GetInstance().NavigateToMainModuleCommand.Execute(MCPSModuleNames.Job);
                // The details view opens only if the module switch actually made Job active;
                // otherwise nothing is opened, but the popup still closes below.
                if (RuntimeInfo.ActiveMainModule == MCPSModuleNames.Job)
                {
                    // Parameters are "key=value" strings, for example "ID=" followed by the Guid
                    // text and "Name=" followed by the container name; ID.Value throws if ID is
                    // null, which lands in the catch.
                    var jobParameter = new System.Collections.Generic.List<string>();
                    jobParameter.Add("ID=" + jobContainer.ID.Value.ToString());
                    jobParameter.Add("Name=" + jobContainer.ContainerName);

                    // ForReadWrite picks the programming details view; otherwise the read-only
                    // operational details view is used.
                    if (jobContainer.ForReadWrite)
                    {
                        NavigationHelper.Go(ViewNames.ProgrammingDetailsView, jobParameter);
                    }
                    else
                    {
                        NavigationHelper.Go(ViewNames.OperationalDetailsView, jobParameter);
                    }
                }

                // Closing happens only after every step succeeded, so on any exception the popup
                // remains visible with the error.
                this.CloseCommand.Execute();
            }
            catch (Exception ec)
            {
                // The message is a fixed heading line, then a CRLF, then the text returned by
                // ExceptionHandler.Receive for the caught exception.
                SROErrorMessageContext.ExceptionMessage = string.Format(CultureInfo.CurrentCulture, "{0}\r\n{1}", MCPSResources.RMC_Views_SRO_FailedGetJobDetailed, ExceptionHandler.Receive(ec));
            }
        }
        #endregion

        #region Private methods
        private void SROErrorMessageContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Writing ExceptionMessage below may raise this handler again if the context notifies
            // for it; returning here keeps that from clearing a message just set or recursing.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            SROErrorMessageContext.ExceptionMessage = string.Empty;
            SRONavigateToJobViewCommand.RaiseCanExecuteChanged();
        }
        #endregion
 

    }
}
