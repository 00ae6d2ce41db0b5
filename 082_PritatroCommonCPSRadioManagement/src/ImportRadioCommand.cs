/*
 * Runs the import of radio archive files described by an ImportRadiosContext. CanExecute asks the
 * radio service whether importing is allowed for the chosen create options. ExecuteCmd applies any
 * shared passwords to the per-file password list, converts the group ID, gets an import option
 * from the radio service and hands everything to an ImportArchiveBatchOp. Both methods require
 * paras[0] to be an ImportRadiosContext and throw a LegacyCommonException otherwise.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Linq.Expressions;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ImportRadioCommand : CommandBase
    {
        private readonly IServiceContainer _serviceContainer;

        public ImportRadioCommand(IServiceContainer serviceContainer = null, IBatchOpManager batchOpManager = null) : base(batchOpManager: batchOpManager)
        {
            // Without an explicit container, the global ServiceContainer.Instance is used.
            this._serviceContainer = serviceContainer ?? ServiceContainer.Instance;
        }

        public override bool CanExecute(params object[] paras)
        {
            var importRadioContext = paras[0] as ImportRadiosContext;
            if (importRadioContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ObjectNull, "ImportRadiosContext");
            }

            // Only the CreateRadios and CreateConfigurations flags are consulted here.
            return this._serviceContainer.RadioService.CanImportRadio(importRadioContext.CreateRadios, importRadioContext.CreateConfigurations);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var importRadioContext = paras[0] as ImportRadiosContext;
            if (importRadioContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ObjectNull, "ImportRadiosContext");
            }

            var overrideOption = importRadioContext.OverrideOption;

            // The context's own collection is edited in place by FillPasswordsInDictionary, so the
            // batch operation receives the updated pairs.
            var passwordPairs = importRadioContext.FilePasswords;
            FillPasswordsInDictionary(importRadioContext, passwordPairs);

            var groupID = LocalServiceUtility.ConvertGroupID(importRadioContext.GroupID);
            // With null or empty FileNames, no batch operation is created. The method returns null
            // in every case.
            if (importRadioContext.FileNames != null)
            {
                var fileNames = importRadioContext.FileNames.ToList();
                if (fileNames.Any())
                {
                    // The radio service combines the four create and apply flags into one import
                    // option.
                    var importOption = this._serviceContainer.RadioService.GetImportOption(importRadioContext.CreateRadios, importRadioContext.CreateTemplates, importRadioContext.CreateConfigurations, importRadioContext.ApplyConfigurationsToRadios);
                    var op = new ImportArchiveBatchOp(fileNames, groupID, overrideOption, passwordPairs, importOption);
                    this.ExecuteBatchOp(op);
                    return null;
                }
            }

            return null;
        }


        /// <summary>
        /// A non-empty CodeplugPassword overwrites the Password of every pair, and a non-empty
        /// ArchivePassword overwrites every ArchivePassword. An empty value leaves the per-file
        /// entries unchanged. For example, with three files and CodeplugPassword set, all three
        /// pairs get that password.
        /// </summary>
        private static void FillPasswordsInDictionary(ImportRadiosContext context, ObservableCollection<FileAndArchivePasswordPair> readPasswordDictionary)
        {
            if (!string.IsNullOrEmpty(context.CodeplugPassword))
            {
                foreach (var pair in readPasswordDictionary)
                {
                    pair.Password = context.CodeplugPassword;
                }
            }

            if (!string.IsNullOrEmpty(context.ArchivePassword))
            {
                foreach (var pair in readPasswordDictionary)
                {
                    pair.ArchivePassword = context.ArchivePassword;
                }
            }
        }
    }
}
