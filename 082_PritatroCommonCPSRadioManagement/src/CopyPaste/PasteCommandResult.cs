using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste
{
    /// <summary>
    /// What a paste or a file import into sets could not do, for the output pane.
    /// </summary>
    public class PasteCommandResult
    {
        public PasteCommandResult(IFailType[] failed)
        {
            Failed = failed ?? new IFailType[0];
        }

        public IEnumerable<IFailType> Failed { get; }
    }
}
