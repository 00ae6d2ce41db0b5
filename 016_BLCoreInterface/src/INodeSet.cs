using System;
using System.Collections.Generic;

namespace BL.Core.Interface
{
    /// <summary>
    /// A node that holds named children (the document root and records): its fields and record
    /// sets by name.
    /// </summary>
    public interface INodeSet : ISet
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
    }
}
