using BL.Core.Interface;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// A configuration editor rule for one reference list: whether a record may be added to it.
    /// </summary>
    public abstract class BaseSpecialOperations
    {
        /// <summary>
        /// Whether targetRec may be referenced through refFieldName from a new record of recSet;
        /// sortedChildren are the set's records in their shown order.
        /// </summary>
        public abstract bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren);
    }
}
