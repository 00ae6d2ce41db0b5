using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The device operation of the management client, which also prepares a template archive for
    /// the server (TemplateDeviceOperation).
    /// </summary>
    public interface ITemplateDeviceOperation : IDeviceOperation
    {
        Template PreImportTemplateToServer(string filePath, Template template);
    }
}
