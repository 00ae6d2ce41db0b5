using System.Collections.Generic;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV
{
    /// <summary>
    /// Import of one CSV record (CurrentCsvField) into a set (CurrentSet) of a category. As with
    /// paste, sets to add and to remove are queued for the import command, and failures go to
    /// ImportStatusContext.
    /// </summary>
    public class ImportCSVToSetContext
    {
        public SetCategory SetCategory { get; set; }

        public Set CurrentSet { get; set; }

        public CsvField CurrentCsvField { get; set; }

        public PasteContext ImportStatusContext { get; set; }

        public List<(SetCategory, CsvField)> SetsToAdd { get; } = new List<(SetCategory, CsvField)>();

        public List<(SetCategory, List<Set>)> SetsToRemove { get; } = new List<(SetCategory, List<Set>)>();
    }
}
