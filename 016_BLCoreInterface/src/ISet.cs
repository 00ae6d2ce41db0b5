namespace BL.Core.Interface
{
    /// <summary>
    /// A node that other nodes are added to while a document is built: the document root, a
    /// record (INodeSet) or a record set (IRecSet).
    /// </summary>
    public interface ISet : INode
    {
        /// <summary>
        /// Adds a child (a record set, or a field of a default record); only while the document is
        /// in construct mode.
        /// </summary>
        void AddChild(INode child);
    }
}
