/*
 * Stores value setter bindings keyed by column name, so the fill manager can test for and fetch a
 * column's setter by name. Adding a second binding for the same column throws ArgumentException.
 * The overridden members only forward to the base class.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellValueSetterBindingCollection : KeyedCollection<string, CellValueSetterBinding>
    {
        public CellValueSetterBindingCollection()
        {

        }

        protected override string GetKeyForItem(CellValueSetterBinding item)
        {
            return item.ColumnName;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        protected override void InsertItem(int index, CellValueSetterBinding item)
        {
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, CellValueSetterBinding item)
        {
            base.SetItem(index, item);
        }
    }
}
