/*
 * Contract for writing one CSV record into a set in two calls: build an import context from the
 * category, set, record and status context, then overwrite the set from that context.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.Common.CommonUtility.CSV;
    using Pritatro.CommonCPS.RadioManagement.Command.Progressbar;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;

    /// <summary>
    /// Writes one imported CSV record over the fields of a set.
    /// </summary>
    public interface IImportFileToSetCommand
    {
        ImportCSVToSetContext GenerateImportCSVToSetContext(SetCategory setCategory, Set currentSet,
            CsvField currentRecord, UIModels.CopyPaste.PasteContext importStatusContext);

        /// <summary>
        /// Consumes the context that GenerateImportCSVToSetContext returns.
        /// </summary>
        void OverwriteSet(ImportCSVToSetContext importCSVToSetContext, IProgressRateInfo progressRateInfo);
    }
}
