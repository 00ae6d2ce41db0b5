namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// DeletePackageCommand
    /// </summary>
    internal class DeletePackageCommand : CommandBase
    {
        /// <summary>
        /// Checks if this command can be executed with the specified parameters.
        /// </summary>
        /// <param name="paras">The parameters should be a collection including the context of the command and etc.</param>
        /// <returns>
        /// true if validation passes; otherwise false.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // paras[0] must be a collection of PackageBase. An element of another type throws
            // during the cast in the loop.
            var packages = paras[0] as ICollection;
            try
            {
                if (packages == null || packages.Count == 0)
                {
                    return false;
                }

                foreach (PackageBase package in packages)
                {
                    // A single package still referenced by a radio blocks the whole deletion.
                    if (package.References > 0)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // When the check throws, the command stays enabled.
                return true;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">The parameter</param>
        /// <returns>true if the packages were deleted; otherwise false.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when no parameters are given.</exception>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var packages = paras[0] as ICollection;
            // The confirmation shows how many packages are selected. Declining returns false
            // without deleting anything.
            if (Interaction.ShowDeletePackagesConfirmationDialog(packages.Count))
            {
                IList<PackageBase> selectedPackages = new List<PackageBase>();
                foreach (PackageBase package in packages)
                {
                    selectedPackages.Add(package);
                }

                var op = new DeletePackageBatchOp(selectedPackages);
                this.ExecuteBatchOp(op);
                return true;
            }

            return false;
        }
    }
}
