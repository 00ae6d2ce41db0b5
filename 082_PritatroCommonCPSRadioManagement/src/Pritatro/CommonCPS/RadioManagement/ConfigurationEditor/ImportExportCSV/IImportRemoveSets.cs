using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.ImportExportCSV
{
    /// <summary>
    /// Removes the sets that an imported record no longer holds.
    /// </summary>
    internal interface IImportRemoveSets
    {
        ImportCSVToSetContext ImportCSVToSetContext { get; set; }

        void Invoke();
    }
}
