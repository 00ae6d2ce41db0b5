/*
 * Holds bindings looked up by their ColumnName, matched case-sensitively, so adding a second
 * binding for the same column throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public class CellValueConstraintBindingCollection : KeyedCollection<string, CellValueConstraintBinding>
    {
        protected override string GetKeyForItem(CellValueConstraintBinding item)
        {
            return item.ColumnName;
        }
    }
}
