/*
 * Runs template migration as two chained batch steps and records the final status on the
 * DBMigrationContext given as the first parameter. Unless the context is already Complete, it
 * first saves the unselected template UUIDs on the server and clears the status bar message and
 * error. Templates that do not yet exist are imported by MigrateTemplateBatchOp. Its completion
 * handler, or a direct call when nothing is pending, builds the apply list and runs
 * MigrateRadioDataBacthOp. That step's completion, also called directly when its list is empty,
 * asks the server for the resulting MigrationStatus, and the Context property carries state across
 * these callbacks.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class MigrateTemplateCommand : CommandBase
    {
        private Pritatro.CommonCPS.RadioManagement.UIModels.DBMigrationContext Context { get; set; }

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException(nameof(paras));
            }

            Context = (DBMigrationContext)paras[0];

            if (MigrationStatus.Complete != Context.MigrationStatus)
            {
                // Only the TemplateUuid of each unselected template is sent, and this happens
                // before any import starts.
                ServerAccessor.GetInstance().SaveMigrationTemplateSelctions(Context.UnSelectedTemplates.Select(q => q.TemplateUuid).ToList());
                Context.StatusBarState = Resources.DISPLAY_STRING_RUNNING;
                Context.StatusBarMessage = null;
                Context.MigrationError = null;
            }

            // Templates
            var pending = Context.ValidateTemplates.Where(q => !q.IsTemplateExist).ToList();
            MigrateTemplate(pending);
            return true;
        }

        private void MigrateTemplate(IList<DBMigrationTemplateBasicInfo> pendingTemplateList)
        {
            // MigrateTemplate
            if (pendingTemplateList.Any())
            {
                var batchOp = new MigrateTemplateBatchOp(pendingTemplateList);
                batchOp.TemplateImportCompleteEvent += OnTemplateImportComplete;
                this.ExecuteBatchOp(batchOp);
            }
            else
            {
                // Calling the handler with no arguments lets the apply step still run for
                // templates that already exist.
                OnTemplateImportComplete();
            }
        }

        private void ApplyTemplate(IList<DBMigrationApplyTemplateBaseInfo> pendingApplyTemplateInfoList)
        {
            if (pendingApplyTemplateInfoList.Any())
            {
                var batchOp = new MigrateRadioDataBacthOp(pendingApplyTemplateInfoList);
                batchOp.ApplyTemplateCompleteEvent += OnApplyTemplateComplete;
                this.ExecuteBatchOp(batchOp);
            }
            else
            {
                OnApplyTemplateComplete();
            }
        }

        private void OnTemplateImportComplete(Object sender = null, MigrateTemplateBatchOp.ApplyTemplatesEventArgs e = null)
        {
            var pending = new List<DBMigrationApplyTemplateBaseInfo>();

            // e is null when the handler is called directly, so only templates actually imported
            // by the batch op add entries here.
            if ((e?.PerformedList != null) && e.PerformedList.Any())
            {
                pending.AddRange(e.PerformedList);
            }

            var preLoadTemplateList = this.Context.ValidateTemplates.Where(q => q.IsTemplateExist);
            // Each existing template expands into one entry per referenced radio; for example, two
            // existing templates with three radios each add six entries. Template stays null on
            // these entries.
            pending.AddRange(preLoadTemplateList.SelectMany(item => item.ReferencedRadioList, (item, radioInfo) =>
            new DBMigrationApplyTemplateBaseInfo()
            {
                TemplateUuid = item.TemplateUuid,
                TemplateName = item.TemplateName,
                RadioUuid = radioInfo.RadioUuid,
                SerialNumber = radioInfo.SerialNumber,
                HasPBA = radioInfo.HasPBA,
                Template = null
            }));

            ApplyTemplate(pending);
        }

        private void OnApplyTemplateComplete(Object sender = null, EventArgs e = null)
        {
            // The final status comes from the server once both steps have finished, not from the
            // batch op results.
            Context.MigrationStatus = ServerAccessor.GetInstance().MigrateTemplateAndApplyTemplateDone();
        }
    }
}
