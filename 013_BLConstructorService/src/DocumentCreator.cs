/*
 * Builds one set's default structure and records inside an existing document from a DBNode of
 * data. Init stores the PAC, document, node and MVO and must run before Create. Create attaches
 * the structure, depend sets and global set structure (plus the virtual radio sets in Edit mode),
 * then applies the MVO to the set's default record and finally creates records from the node data.
 * Dispose does nothing.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Constructor.Interface;
using BL.Utility;
using BL.Constructor.ModelTiering;
using BL.Constructor.Attribute;

namespace BL.Constructor.Service
{
    internal class DocumentCreator : IDisposable
    {
        private IBLDocument _document;
        private DBNode _nodeData;
        string setName;
        PACType curPac;
        private MVOEntry _mvo;

        public void Init(PACType pacType, IBLDocument document, DBNode nodeData, MVOEntry mvo)
        {
            curPac = pacType;
            _document = document;
            _nodeData = nodeData;
            _mvo = mvo;            
            setName = nodeData.Name;
        }

        public void Create()
        {
            DBNode setNode = StructureCache.GetStructureWithChildNode(setName, curPac);
            using (CreateBLDefStructVisitor visitor = new CreateBLDefStructVisitor(curPac))
            {
                setNode.Accept(visitor, _document.Root);
            }
            IRecSet recSet = _document.Root.GetRecSetByAbsOrRelPath(setName);
            // With no MVO, a bare entry carrying the document's product line is used.
            MVOEntry mvoEntry = _mvo ?? new MVOEntry {Productfamily = recSet.Document.ProductLine};

            new BLLoaderUtility(curPac).AppendDependSets(setName, _document, mvoEntry, ActionTypes.FetchRecord); //put dependset node into /Root/globalset or  /Root/Radios/virtualmodel/virutaloptionset

            new GlobalSetUtility(curPac).AppendGlobalSetDefStructure(_document);
            // Only Edit documents get the virtual radio model and options set structures.
            if (_document.DocMode == DocMode.Edit)
            {
                BLLoaderUtility utility = new BLLoaderUtility(curPac);
                utility.AppendVirtualSetStructure(_document, "VirtualRadioModel");
                utility.AppendVirtualSetStructure(_document, "VirtualRadioOptions");                
            }  

            MVOHandlerFactory.Instance().GetMvoHanlder(curPac).
                ApplyDefStructureMVO(((recSet as IRecSetInternal)).DefRecord, mvoEntry, ActionTypes.FetchRecord);

            // Records are created last, once the structure and default-record MVO are in place.
            using (CreateBLRecordsVisitor visitor = new CreateBLRecordsVisitor())
            {
                _nodeData.Accept(visitor, _document.Root);
            }
        }

        public void Dispose()
        {
        }
    }
}
