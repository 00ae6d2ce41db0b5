/*
 * Builds an IP program system from an add-dialog context and validates it to decide whether the
 * command is enabled. On execution it adds the system through the shared service and announces the
 * created item to the view cache. CanExecute and ExecuteCmd each generate their own item from the
 * context.
 */
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Command to manage Add a new IPProgramSystem
    /// </summary>
    internal class AddIpProgramSystemCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            bool ret = false;
            AddIPProgramSystemContext context = paras[0] as AddIPProgramSystemContext;
            if (context != null)
            {
                // A fresh item is generated on every check, so validation always sees the
                // context's current field values; the error text is discarded.
                IPProgramSystem addItem = context.GenerateIPProgramSystem();
                string error;
                ret = ValidateFields(addItem, out error);
            }
            return ret;
        }

        bool ValidateFields(IPProgramSystem sys, out string error)
        {
            return (this.UIValidateService as IPcruiValidaionService).ValidateNewIPProsystem(sys, out error);
        }
        
        protected override object ExecuteCmd(params object[] paras)
        {
            Server.EntityModel.IPProgramSystem sys = (paras[0] as AddIPProgramSystemContext).GenerateIPProgramSystem().ToServerModel();
             IPProgramSystem newItem = ServiceContainer.Instance.IpProgramSystemService.AddIPProgramSystem(sys).ToUiModel();
            // Only a non-null result from the service is pushed to the cache, as a one-item list.
            if (newItem != null)
            {
                // Notify the cache.
                ViewCacheNotifier.NotifyViewCacheAddItems( new System.Collections.Generic.List<IPProgramSystem>{ newItem });
            }
            return newItem;
        }
    }
}
