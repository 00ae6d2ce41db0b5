/*
 * Creates and saves a new configuration from the name and product family entered in the
 * add-configuration dialog, opens it in the editor and returns the new configuration object.
 * CanExecute only requires a non-empty name.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PcrNewConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // name can not be empty
            AddConfigurationContext context = (AddConfigurationContext)paras[0];
            return !string.IsNullOrEmpty(context.Configuration.Name);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            Configuration configuration = ((AddConfigurationContext)paras[0]).Configuration;

            // Only the product family and name are taken from the dialog's configuration.
            Configuration newConfig = ConfigEditorService.CreateDefaultConfiguration(configuration.ProductFamily);
            newConfig.ProductFamily = configuration.ProductFamily;
            newConfig.Name = configuration.Name;
            ((IStringEdit)ConfigManagement.ConfigEditorUtility.GetRootSet(newConfig).Fields[ConfigManagement.ConfigEditorConst.SetName]).Text = configuration.Name;
            ConfigEditorService.SaveNewConfig(newConfig);

            InteractionFactory.GetInstance().ShowConfigurationEditor(newConfig);
            return newConfig;
        }
    }
}
