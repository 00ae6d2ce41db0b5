/*
 * Adds TurnOffMNISCPIndicatior, which takes a device ID string, and a bool check on a template
 * name.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial interface IServerAccessor
    {
        RadioSummaryDTO TurnOffMNISCPIndicatior(string deviceID);

        bool CheckTemplateNameDuplicate(string templateName);
    }
}
