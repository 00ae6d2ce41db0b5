using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Operation.Migration
{
    /// <summary>
    /// Converts one template into a configuration (see TemplateConversionSequence).
    /// </summary>
    public interface ITemplateConversionSequence
    {
        ConfigurationViewSummary ConvertTemplate(TemplateBase template, Guid? jobContainerGuid);
    }
}
