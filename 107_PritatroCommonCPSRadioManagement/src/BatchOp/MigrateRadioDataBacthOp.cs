/*
 * Applies migrated template data to radios as a hidden batch operation. Each entry pairs a
 * template with a target radio and is passed to the server's migration call in turn. Only failures
 * are recorded here as jobs. Once every entry has been processed without cancellation,
 * ApplyTemplateCompleteEvent is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// One migration task: the template to apply, the target radio's ID and serial number, and the
    /// HasPBA flag forwarded to the server. TemplateName is used only in failure descriptions.
    /// </summary>
    public class DBMigrationApplyTemplateBaseInfo
    {
        public Guid TemplateUuid { get; set; }		
		public string TemplateName {get; set;}		
        public Server.EntityModel.Template Template { get ; set ; }		
        public Guid RadioUuid { get; set; }
        public String SerialNumber { get; set; }
        public Boolean HasPBA { get; set; }
    }

    /// <summary>
    /// Batch operation for migrating template data to radios.
    /// </summary>
    public class MigrateRadioDataBacthOp : AbstractBatchOp<DBMigrationApplyTemplateBaseInfo>
    {
        #region Fields
        /// <summary>
        /// Raised at the end of OnDoWork on the worker's thread. It is skipped when cancellation
        /// stops the loop early.
        /// </summary>
        public event EventHandler ApplyTemplateCompleteEvent;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MigrateRadioDataBacthOp"/> class.
        /// </summary>
        /// <param name="templateInfoList">The template information list to be applied to radios.</param>
        public MigrateRadioDataBacthOp(IList<DBMigrationApplyTemplateBaseInfo> templateInfoList) : base(null)
        {
            SelectedItems = templateInfoList;
            // Hidden from the visible operation list.
            IsVisible = false;
        }

        #endregion

        #region AbstractBatchOp Members

        /// <summary>
        /// Gets the type of this batch operation.
        /// </summary>
        public override JobType Type
        {
            get { return JobType.ApplyTemplateToRadio; }
        }       

        /// <summary>
        /// Gets the job name.
        /// </summary>
        public override string JobName
        {
            get { return Resources.ApplyTemplateToRadio; }
        }

        /// <summary>
        /// Occurs when [about to do work].
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int finishedJobNum = 0;
            foreach (var item in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }

                ITemplateService serviceIns = ServiceContainer.Instance.TemplateService;
                try
                {
                    // The server call receives the container ID, radio, template, serial number
                    // and HasPBA flag. Nothing is recorded here on success.
                    ServerAccessor.GetInstance(true,false).MigrateTemplateDataToRadio(JobContainerGuid, item.RadioUuid, item.TemplateUuid,item.SerialNumber,item.HasPBA);
                }
                catch (CommonException error)
                {
                    // A failed migration becomes a job described as "Apply Template '<name>' to
                    // radio '<serial>'", with the error code, message and any exception
                    // parameters.
                    var failureJob = new BatchOperationJob()
                    {
                        ErrorCode = error.ErrorCode,
                        ErrorMessage = error.Message,
                        JobDescription = String.Format(CultureInfo.CurrentCulture,"Apply Template \'{0}\' to radio \'{1}\'",item.TemplateName,item.SerialNumber ),
                        JobContainerUuid = JobContainerGuid
                    };

                    if (error.CommonExceptionData != null)
                    {
                        failureJob.Parameters = Pritatro.CommonCPS.Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(error.CommonExceptionData.Paramters);
                    }

                    serviceIns.AddBatchOperationJob(failureJob);
                }

                // Progress counts every processed entry, so 4 entries report 1 through 4 whether
                // or not any failed.
                finishedJobNum++;
                ReportProgress(finishedJobNum);
            }

            // Raise the migration complete event
            EventHandler eventHandler = ApplyTemplateCompleteEvent;
            // The handler is copied to a local first, so a subscriber removed after the null check
            // does not cause a null call.
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }   
        }        

        #endregion        

    }
}
