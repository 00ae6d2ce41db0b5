/*
 * Edits one package column, and only a change to Comments has any effect. The package is cloned
 * and the clone gets the new comment, run through GetActualValue. The clone goes to the package
 * management service, and the entity the service returns is copied back onto the original UI
 * model. The same model instance is always returned.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.EntityModel;

    class EditPackageColumnCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var packageMgmtModel = paras[0] as PackageBase;
            var propertyname = paras[1] as string;
            var value = paras[2];

            if (propertyname == "Comments")
            {
                var original = packageMgmtModel;
                var edited = packageMgmtModel.Clone() as PackageBase;
                edited.Comments = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GetActualValue(value.ToString());

                // The service is called only when the new comment differs from the current one. If
                // the service returns null, the original model keeps its old values.
                if (original.Comments != edited.Comments)
                {
                    var pkg = ServiceContainer.Instance.PackageManagementService.EditPackageColumn(edited.ToEntity());
                    if (pkg != null)
                    {
                        original.CopyFrom(ModelConverter.ToUiModel(pkg));
                    }
                }
            }

            return packageMgmtModel;
        }
    }
}
