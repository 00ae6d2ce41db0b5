using System;
using System.Collections.Generic;

using BL.Core.Interface;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Utility;
using BL.Constructor.Attribute;
using BL.RFHooksInterfaces;
using BL.RFHooks;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

namespace BL.Constructor.Service
{
    /// <summary>
    /// Create full Radio set and virtual radio option set
    /// Only called in TrunkingConversion
    /// </summary>
    internal class RadioSetAndVirtualRadioOptionSetCreator : IDisposable
    {
        private IBLDocument _document;

        private PACType curPac;

        private MVOEntry _mvo;
  
        /// <param name="mvo">original radio trunking type's mvo data</param>
        public void Init( PACType pacType, IBLDocument document, MVOEntry mvo)
        {
            curPac = pacType;
            _document = document;
            _mvo = mvo;
        }

        /// <summary>
        /// Append Radio Set  and virtual radio option set data to target unbind document
        /// </summary>
        public void Create()
        {
            //plz make sure this is a unbound set document.
            if (_document.DocMode != DocMode.Format || _mvo == null)
            {
                throw new ArgumentException();
            }

            //Radio set Structure related
            DBNode radioSetNode = StructureCache.GetStructureWithChildNode("Radios", curPac);
            DBNode virtualModelOptionSetNode = GetVirtualModelOptionSetStructure();

            using (var defstruVisitor = new CreateBLDefStructVisitor(curPac))
            {
                radioSetNode.Accept(defstruVisitor, _document.Root); //structure of radioSet
                virtualModelOptionSetNode.Accept(defstruVisitor, _document.Root);
            }

            //2.append different def structure for relesae double records
            (_document.ConfigurationSet as IRecSetOperation).AppendRecordWoChildSet();

            //Append Def Structure to BLDocument wo Record
            var defRecords = new List<IRecord>();
            defRecords.Add((_document.ConfigurationSet as IRecSetInternal).DefRecord);
            defRecords.Add((_document.RadioSet as IRecSetInternal).DefRecord);
            MVOHandlerFactory.Instance().GetMvoHanlder(curPac).ApplyDefStructureMVO(defRecords, _mvo, ActionTypes.FetchDefaultRecord);

            //3.Create Virtual Option Model
            VirtualSetUtility.AddOneRecordForVirtualOptionModel(_document, _mvo);

            //4.Append record with child set for top level set Radios
            ((IRecSetOperation)_document.RadioSet).AppendRecordWiChildSet();
        }

        /// <summary>
        /// Builds a synthetic "Configs" node with one record that holds the VirtualRadioModel and
        /// VirtualRadioOptions reference sets, copying the cached child node lists into new lists
        /// so the cached lists are not changed.
        /// </summary>
        private DBNode GetVirtualModelOptionSetStructure()
        {
            var virtualModelOptionSet = new DBNode("Configs");
            var configRecord = new Record();
            virtualModelOptionSet.ChildNodesList.Add(configRecord);

            var vireRadioModel = new RefSet() { Name = "VirtualRadioModel" };
            vireRadioModel.ChildNodesList = new List<DBNode>();
            vireRadioModel.ChildNodesList.AddRange(StructureCache.GetStructureWithChildNode("VirtualRadioModel", curPac).ChildNodesList);
            configRecord.AddChild(vireRadioModel);

            var virtualRadioOption = new RefSet() { Name = "VirtualRadioOptions" };
            virtualRadioOption.ChildNodesList = new List<DBNode>();
            virtualRadioOption.ChildNodesList.AddRange(StructureCache.GetStructureWithChildNode("VirtualRadioOptions", curPac).ChildNodesList);
            configRecord.AddChild(virtualRadioOption);

            StructureCache.AppendCommonProperty(virtualModelOptionSet);
            return virtualModelOptionSet;
        }

        public void Dispose()
        {

        }
    }
}
