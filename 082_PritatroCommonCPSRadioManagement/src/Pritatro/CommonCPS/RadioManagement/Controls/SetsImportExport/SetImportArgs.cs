using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport
{
    /// <summary>
    /// What the configuration editor hands to the import of a file into an embedded set grid: the
    /// set category the file goes into.
    /// </summary>
    public class SetImportArgs
    {
        public SetCategory SetCategory { get; set; }
    }
}
