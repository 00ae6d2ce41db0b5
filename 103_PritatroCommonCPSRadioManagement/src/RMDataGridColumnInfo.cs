/*
 * Describes the columns of a data grid as a list of entries, each with a field name, its display
 * text and a visibility flag. The list starts empty, columns keep the order in which they are
 * added, and duplicates are not checked.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RMDataGridInfo
    {
        public List<RMDataGridColumnInfo> Columns;
        public RMDataGridInfo()
        {
            Columns = new List<RMDataGridColumnInfo>();
        }

        public void AddColumnInfo(RMDataGridColumnInfo info)
        {
            Columns.Add(info);
        }
    }

    public class RMDataGridColumnInfo
    {
        public string FieldName;
        public string FieldUIString;
        public bool IsVisible;
        /// <summary>
        /// Every argument is optional, and a column is visible unless told otherwise.
        /// </summary>
        public RMDataGridColumnInfo(string fieldName = null, string fieldUIString = null, bool isVisible = true)
        {
            FieldName = fieldName;
            FieldUIString = fieldUIString;
            IsVisible = isVisible;
        }
    }
}
