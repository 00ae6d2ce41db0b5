using System.Collections;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Orders records by the value of one of their fields (for a reference field, the UUID of the
    /// record it points at), ordinal, so the sorted list can be searched with NodeComparer.
    /// </summary>
    internal class NodeSortComparer : IComparer
    {
        private readonly string fieldName;

        public NodeSortComparer(string fieldName)
        {
            this.fieldName = fieldName;
        }

        public int Compare(object x, object y)
        {
            return string.CompareOrdinal(GetFieldValue(x, this.fieldName), GetFieldValue(y, this.fieldName));
        }

        internal static string GetFieldValue(object node, string fieldName)
        {
            return ((node as INodePath)?.GetField(fieldName))?.StrValue();
        }
    }

    /// <summary>
    /// Compares a record of a list sorted with NodeSortComparer on the same field with a record
    /// that stands for a UUID only (new BLRecord(uuid)): equal when the field points at that UUID.
    /// </summary>
    internal class NodeComparer : IComparer
    {
        private readonly string fieldName;

        public NodeComparer(string fieldName)
        {
            this.fieldName = fieldName;
        }

        public int Compare(object x, object y)
        {
            return string.CompareOrdinal(NodeSortComparer.GetFieldValue(x, this.fieldName), (y as IRecord)?.UUID);
        }
    }
}
