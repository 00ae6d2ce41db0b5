using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport
{
    /// <summary>
    /// What the configuration editor hands to the export of an embedded set grid to a file: the
    /// set category and the grid's columns in order, by field name and by shown name.
    /// </summary>
    public class SetExportArgs
    {
        public SetCategory SetCategory { get; set; }

        public List<string> OrderdColumnNamesList { get; set; }

        public List<string> TranslatedColumnNamesList { get; set; }
    }
}
