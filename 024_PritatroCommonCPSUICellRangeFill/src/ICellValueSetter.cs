/*
 * Writes values into grid cells, in untyped and typed forms. When doing a step, SetCellValueTask
 * passes all three SetValue flags false; when undoing, it suppresses notification only; when
 * committing, it sets all three true. Each write is checked with AreValuesEqual, and TrySetValue
 * reports failure through its out exception.
 */
using Infragistics.Windows.DataPresenter;
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public interface ICellValueSetter
    {
        bool IsEditable(Cell cell);
        bool CanSetValue(Cell cell, object value);
        void SetValue(Cell cell, object value, bool supressNotification, bool commit, bool forceValidation);
        bool TrySetValue(Cell cell, object value, bool supressNotification, bool commit, bool forceValidation, out Exception ex);
        bool AreValuesEqual(Cell cell, object value);
    }

    public interface ICellValueSetter<in TValue> : ICellValueSetter
    {
        bool CanSetValue(Cell cell, TValue value);
        void SetValue(Cell cell, TValue value);
        bool TrySetValue(Cell cell, TValue value, out Exception ex);
        bool AreValuesEqual(Cell cell, TValue value);
    }
}
