/*
 * Defines the node contract of the document tree. It combines the constraint, path and interaction
 * interfaces with disposal, and adds naming, visibility and validity state, parent and child
 * navigation, and access to the owning document. Traversal passes a Visitor to the Accept methods,
 * whose VisitField, VisitRecord and VisitRecSet callbacks receive the nodes.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.ServiceModel;

namespace BL.Core.Interface
{
    [ServiceContract]
    public interface INode : INodeConstraint, INodePath, INodeInteraction, IDisposable
    {
        event Action Disposed;
        bool IsDisposed { get; }
        // meta data
        string Name { get; set; }
        /// <summary>
        /// DocumentBackUpResult keys its lookups by this value.
        /// </summary>
        string FullName { get; }
        string FullRelPath { get; }
        bool IsVirtual { get; set; }
        bool IsRadioSpecific { get; set; }
        bool IsVirtualOrRadioSpecific { get;}
        IBLDocument Document { get; }
        /// <summary>
        /// IBLDocumentInternal extends IBLDocument with operations such as EnterEditMode and
        /// DocConstraintLevel.
        /// </summary>
        IBLDocumentInternal DocumentInternal { get; }
        void Accept(Visitor v);
        void AcceptStructureOnly(Visitor v);
        void AcceptFromLeaf2Top(Visitor v);
        // constraint
        bool Valid { get; }
        bool UIValid { get; }
        bool UIVisible { get; }
        bool Visible { get; set; } // Tieout constraint
        bool ValueChanged { get; set; }
        bool IsHiddenValue { get; set; }
        bool Applicable { get; set; }
        bool IsCps2Only { get; set; }
        ProductFamily ResideProductFamily { get; set; }

        #region Navigation
        INode Parent { get; set; }
        /// <summary>
        /// An array of all child nodes, while ChildRecords below is typed to IRecord.
        /// </summary>
        INode[] Children { get; }
        IList<IRecord> ChildRecords { get; }
        INode GetChild(string name);
        /// <summary>
        /// The class, INode constraint limits TNode to reference types implementing INode, as Cast
        /// and the generic sibling helpers also require.
        /// </summary>
        TNode GetChildNotNull<TNode>(string name) where TNode : class, INode;
        TNode Cast<TNode>() where TNode : class, INode;
        INode GetSibling(string name);
        T GetSibling<T>(string name) where T : class, INode;
        INode GetSiblingNotNull(string name);
        TNode GetSiblingNotNull<TNode>(string name) where TNode : class, INode;
        bool IsExistingChild(string name);

        // Interface with UI
        void RegisterChangeNotifier();
        #endregion

        string UIName { get; set; }
        IRecSet RecSet { get; }
        bool TieredOut { get; set; }
        bool IsTieredOutFromTopSet { get; }
        string OriginalVersion { get; set; }
        bool IsTheRootNode();
        bool IsPotentialMVOConsInapplicable { get; }
        bool IsPotentialMVOInapplicable { get; }
        bool GetStaticTieredOutPropetyOfNode(string setName, string nodeName);
        bool Exists(string setName, string nodeName);
    }
}
