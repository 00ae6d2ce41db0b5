// Server-only operations the set, template and export commands call: the desktop program keeps
// no templates and no MNIS indicator, so each refuses as CpsAccessor.Server.cs does.
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class CpsAccessor
    {
        RadioSummaryDTO IServerAccessor.TurnOffMNISCPIndicatior(string deviceID) => throw NotSupported();

        bool IServerAccessor.CheckTemplateNameDuplicate(string templateName) => throw NotSupported();
    }
}
