namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// ImportLanguagePackCommand
    /// </summary>
    /// <seealso cref="Pritatro.CommonCPS.RadioManagement.Command.CommandBase" />
    class ImportLanguagePackageCommand : CommandBase
    {
        /// <summary>
        /// Checks if this command can be executed with the specified parameters.
        /// </summary>
        /// <param name="paras">The parameters should be a collection including the context of the command and etc.</param>
        /// <returns>
        ///   true if validation passes; otherwise false.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // The command is enabled only when at least one language pack is selected.
            if (paras != null && paras.Any())
            {
                var context = paras[0] as ImportLanguagePackContext;
                if (context != null && context.SelectedLanguagePacks != null && context.SelectedLanguagePacks.Any())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Import language package context</param>
        /// <returns>Always true.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when no parameters are given.</exception>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            // When paras[0] is not an ImportLanguagePackContext, nothing is imported and true is
            // still returned.
            var context = paras[0] as ImportLanguagePackContext;

            if (context != null && context.SelectedLanguagePacks != null)
            {
                // An empty selection throws rather than starting an empty batch.
                if (!context.SelectedLanguagePacks.Any())
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.NoAvailablePackageToUpdate);
                }

                var selectedPackages = new List<Package>();

                foreach (var importedPackage in context.SelectedLanguagePacks)
                {
                    selectedPackages.Add(importedPackage.ToEntity());
                }

                // This check covers the converted entity list, not the selection itself.
                if (!selectedPackages.Any())
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.NoAvailablePackageToUpdate);
                }

                var op = new ImportLanguagePacksBatchOp(selectedPackages);
                this.ExecuteBatchOp(op);
            }

            return true;
        }
    }
}
