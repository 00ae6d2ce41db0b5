using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Command.Progressbar;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.ImportExportCSV
{
    /// <summary>
    /// Adds the sets that an imported record holds and writes its fields over them.
    /// </summary>
    internal interface IAddSetsAndOverwriteFields
    {
        bool IsEmbeddedSet { get; set; }

        IImportFileToSetCommand ImportFileToSetCommand { get; set; }

        IProgressRateInfo ProgressRateInfo { get; set; }

        ImportCSVToSetContext ImportCSVToSetContext { get; set; }

        void Invoke();
    }
}
