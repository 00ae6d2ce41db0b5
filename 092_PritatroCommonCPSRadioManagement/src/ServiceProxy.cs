/*
 * Provides one process-wide access point to the command handler, the local service and the config
 * editor service, creating the instance lazily on the first GetInstance call. The command handler
 * and the local service are cached and replaced together by UpdateCommandHandler. The config
 * editor service is fetched from its factory on every read.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class ServiceProxy 
    {
        private static ServiceProxy _instance;

        private ServiceProxy()
        {
            SetCommandHandler();
            LocalService = LocalServiceProxy.GetInstance().LocalService;            
        }

        public ICommandHandler CommandHandler
        {
            get;
            private set;
        }

        public ILocalService LocalService
        {
            get;
            private set;
        }

        public IPcrLocalService PCRLocalService
        {
            get
            {
                // Direct cast: it throws InvalidCastException if the current local service does
                // not implement IPcrLocalService.
                return (IPcrLocalService)LocalService;
            }
        }

        public IConfigEditorService ConfigEditorService
        {
            get
            {
                return ConfigEditorServiceFactory.Instance;
            }
        }

        public static ServiceProxy GetInstance()
        {
            return _instance ?? (_instance = new ServiceProxy());
        }

        public void UpdateCommandHandler()
        {
            SetCommandHandler();
            // LocalServiceProxy must refresh before its LocalService is read again; otherwise the
            // cached reference would keep the old service.
            LocalServiceProxy.GetInstance().UpdateLocalService();
            this.LocalService = LocalServiceProxy.GetInstance().LocalService;
        }

        private void SetCommandHandler()
        {
            CommandHandler = CommandHandlerFactory.GetCommandHandlerInstance();
        }
    }
}
