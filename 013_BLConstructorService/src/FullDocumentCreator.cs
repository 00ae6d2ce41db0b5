/*
 * Fills an unbound Format-mode document with full structure and records for one configuration set
 * plus the Radios set, using cached structure nodes and an MVO entry. Init must run before Create.
 * It stores the PAC type, document, loaded node data and MVO, and takes the configuration set's
 * name from the node data. Create builds the definition structure first and applies the MVO to the
 * definition records. It then creates records from the node data, adds the virtual option model
 * record, and finally appends a Radios record with child sets.
 */
using System;
using System.Collections.Generic;

using BL.Core.Interface;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Utility;
using BL.Constructor.Attribute;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Service
{
    /// <summary>
    /// Create full document.
    /// Only called in TrunkingConversion
    /// </summary>
    internal class FullDocumentCreator : IDisposable
    {
        private IBLDocument _document;
        private DBNode _nodeData;
        private string setName;
        private PACType curPac;

        private MVOEntry _mvo;

        public void Init(PACType pacType, IBLDocument document, DBNode nodeData,MVOEntry mvo)
        {
            curPac = pacType;
            _document = document;
            _nodeData = nodeData;
            _mvo = mvo;
            setName = nodeData.Name;
        }

        public void Create()
        {
            //plz make sure this is a unbound set document.
            if (_document.DocMode != DocMode.Format || _mvo == null)
            {
                throw new ArgumentException();
            }

            // Both structures come from the cache for this PAC; setName is the configuration set's
            // name taken from the node data in Init.
            DBNode configurationSetNode = StructureCache.GetStructureWithChildNode(setName, curPac);
            DBNode radioSetNode = StructureCache.GetStructureWithChildNode("Radios", curPac);
                
            using (var defstruVisitor = new CreateBLDefStructVisitor(curPac))
            {
                // One visitor builds both structures under the document root, the configuration
                // set first and then Radios.
                configurationSetNode.Accept(defstruVisitor, _document.Root);   //structure of configrationSet & radioSet's children
                radioSetNode.Accept(defstruVisitor, _document.Root); //structure of radioSet
            }

            //configuration + radioset def structure
            var bLLoaderUtility = new BLLoaderUtility(curPac);

            // The global set and the two virtual sets get definition structure only; no records
            // are created for them at this step.
            var globalSetUtility = new GlobalSetUtility(curPac);
            globalSetUtility.AppendGlobalSetDefStructure(_document);
            bLLoaderUtility.AppendVirtualSetStructure(_document, "VirtualRadioModel");
            bLLoaderUtility.AppendVirtualSetStructure(_document, "VirtualRadioOptions");

            //1.Append Def Structure to BLDocument wo Record
            var defRecords = new List<IRecord>();
            // The MVO is applied to these definition records before any records are created from
            // the node data below.
            defRecords.Add((_document.ConfigurationSet as IRecSetInternal).DefRecord);
            // RadioSet can be absent; then only the configuration definition record is adjusted,
            // and no Radios record is appended at the end.
            if (_document.RadioSet != null)
            {
                defRecords.Add((_document.RadioSet as IRecSetInternal).DefRecord);
            }

            MVOHandlerFactory.Instance().GetMvoHanlder(curPac).ApplyDefStructureMVO(defRecords, _mvo, ActionTypes.FetchRecord);

            //3.Append record objects according to loaded file data
            using (var nodeVisitor = new CreateBLRecordsVisitor())
            {
                _nodeData.Accept(nodeVisitor, _document.Root);
            }

            //4.Create Virtual Option Model
            VirtualSetUtility.AddOneRecordForVirtualOptionModel(_document, _mvo);

            // Append record with child set for top level set Radios
            if (_document.RadioSet != null)
            {
                ((IRecSetOperation)_document.RadioSet).AppendRecordWiChildSet();
            }
        }

        public void Dispose()
        {

        }
    }
}
