/*
 * Base implementation of IGeneralPackageLocalService that subclasses may override.
 * GetGeneralPackages returns a new GeneralPackageViewCache. ListGeneralPackages asks the server
 * package service for general-type packages, passing null as the second argument, and converts
 * them to UI models.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public abstract class GeneralPackageLoaclService : IGeneralPackageLocalService
    {
        public virtual ObservableCollection<GeneralPackage> GetGeneralPackages()
        {
            return new GeneralPackageViewCache();
        }

        public virtual IEnumerable<GeneralPackage> ListGeneralPackages()
        {
            return ModelConverter.ToGeneralUIPakcage(ServiceContainer.Instance.PackageManagementService.ListGeneralPackages(Server.CommonDBConstants.PackageType.General, null));
        }
    }
}
