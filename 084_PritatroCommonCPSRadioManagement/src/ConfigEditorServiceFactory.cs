/*
 * Supplies the config editor service, picking the CPS implementation when the runtime mode is
 * CpsMode and the general implementation otherwise.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Config editor service factory
    /// </summary>
    public static class ConfigEditorServiceFactory
    {
        /// <summary>
        /// Instance
        /// </summary>
        public static IConfigEditorService Instance
        {
            // Each read builds a new object, so separate reads never return the same instance.
            get
            {
                if (RuntimeInfo.OperationMode == OperationMode.CpsMode)
                {
                    return new CpsConfigEditorService();
                }
                else
                {
                    return new ConfigEditorService();
                }
            }
        }
    }
}
