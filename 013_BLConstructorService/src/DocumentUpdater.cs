/*
 * Adds records from an entity-model node into an existing document under one record set. Init
 * stores the document, the node and the set path, and it must run before Update. Update resolves
 * that path from the document root, as an absolute or relative path, and walks the node with a
 * record-creating visitor into the set it finds.
 */
using System;

using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace BL.Constructor.Service
{
    internal class DocumentUpdater : IDisposable
    {
        private IBLDocument _document;
        private DBNode _nodeData;
        private string _setName;
        private string _featureNodePath;

        public void Init(IBLDocument document, DBNode nodeData, string featureNodePath)
        {
            _document = document;
            _nodeData = nodeData;
            _setName = nodeData.Name;
            _featureNodePath = featureNodePath;

        }

        public void Update()
        {
            IRecSet recSet = _document.Root.GetRecSetByAbsOrRelPath(_featureNodePath);
            using (var nodeVisitor = new CreateBLRecordsVisitor())
            {
                _nodeData.Accept(nodeVisitor, recSet);
            }
        }

        public void Dispose()
        {

        }
    }
}
