/*
 * Creates the default ASTRO_3 configuration structure, saves it as a new configuration and then
 * opens it in the configuration editor, returning true. Saving comes before the editor is shown.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class AstroPrepareNewConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            Configuration config = ConfigEditorService.CreateDefaultConfigurationStructure(ProductFamily.ASTRO_3);
            // The family is assigned on the returned object, whatever the default structure
            // already carries.
            config.ProductFamily = ProductFamily.ASTRO_3;
            ConfigEditorService.SaveNewConfig(config);
            InteractionFactory.GetInstance().ShowConfigurationEditor(config);
            return true;
        }
    }
}
