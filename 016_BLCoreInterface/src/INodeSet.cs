using System;
using System.Collections.Generic;

namespace BL.Core.Interface
{
    /// <summary>
    /// A node that holds named children (the document root and records): its fields and record
    /// sets by name.
    /// </summary>
    public interface INodeSet : INode
    {
        Guid Identifier { get; }
        void ResetIdentifier();
        IDictionary<string, IField> FieldsCollection { get; }
        IDictionary<string, IRecSet> SetsCollection { get; }
        ConsMethodInfo ConActiveValueSetter { get; }
        /// <summary>
        /// The child field of that name; null when there is none.
        /// </summary>
        IField this[string key] { get; }

        /// <summary>
        /// Adds a child (a record set, or a field of a default record); only while the document is
        /// in construct mode.
        /// </summary>
        void AddChild(INode child);
    }
}
