using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste
{
    /// <summary>
    /// State of one paste or CSV import: the failures gathered so far and the field names the
    /// paste must skip.
    /// </summary>
    public class PasteContext
    {
        public PasteStatusCollection Statuses { get; } = new PasteStatusCollection();

        /// <summary>
        /// Field names a generic paste leaves alone (their values are pasted another way); null
        /// when none are.
        /// </summary>
        public ICollection<string> IgnoredFields { get; set; }
    }
}
