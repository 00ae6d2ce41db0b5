/*
 * Entry point: creates the bootstrapper application object, hands it to
 * ManagedBootstrapperApplication.Run, and returns 0 afterwards.
 */
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper
{
    public static class Program
    {
        private static int Main()
        {
            var bootstrapperApplication = new WiXBoostrapperApp();            
            ManagedBootstrapperApplication.Run(bootstrapperApplication);
            return 0;
        }
    }
}
