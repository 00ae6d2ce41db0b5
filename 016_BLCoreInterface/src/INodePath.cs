namespace BL.Core.Interface
{
    /// <summary>
    /// Finding nodes from a node by name or path: fields, nodes, record sets and the top-level
    /// sets of the document.
    /// </summary>
    public interface INodePath
    {
        IField GetField(string path);
        T GetField<T>(string path) where T : class, IField;
        IField GetFieldNotNull(string path);
        TNode GetFieldNotNull<TNode>(string path) where TNode : class, IField;
        INode GetNode(string path);
        INode GetFirstConfigNode();
        IRecSet GetRecSetOfTopLevel(string setName);
        IRecord GetFirstRecordOfTopLevel(string setName);
        IRecord GetIntraTopSetRecord(string setName);
        IRecord GetRadioIdentityModelOptionRecord(string setName);
        IRecSet GetRecSetByAbsOrRelPath(string path);
        IRecSet GetRecSetFromSelf(string setName);
    }
}
