/*
 * Prepares the add-configuration dialog, which CanExecute allows outside Radio Central or in
 * maintenance mode. ExecuteCmd checks write access on AddConfiguration, builds a context holding a
 * fresh configuration defaulted to ASTRO_25 and shows the dialog with it.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
    // For dynamic feature For pcr version at least.
    class PcrPrepareNewConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return !RuntimeInfo.RadioCentral || RuntimeInfo.IsMaintenanceMode;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            LocalService.CheckAccessForResource("AddConfiguration", "write");

            AddConfigurationContext addConfiguration = CreateContext();

            InteractionFactory.GetInstance().ShowAddConfigurationDialog(addConfiguration);

            return true;
        }

        private static AddConfigurationContext CreateContext()
        {
            Configuration configuration = new Pritatro.CommonCPS.RadioManagement.UIModels.Configuration();
            try
            {
                // Default
                configuration.ProductFamily = ProductFamily.ASTRO_25;

                return new AddConfigurationContext()
                {
                    Configuration = configuration,
                };
            }
            catch (System.Exception)
            {
                // If setting the family or building the context throws, the new configuration is
                // disposed and the exception rethrown. On success the returned context holds it
                // undisposed.
                configuration.Dispose();
                throw;
            }
        }
    }
}
