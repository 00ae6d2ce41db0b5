using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Constructor.ModelTiering;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using BL.Constructor.Interface;
using BL.Core.Interface;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// The ModelTiering for the special radios
    /// </summary>
    public class ModelTiering : ModelTieringBase, IModelTiering
    {
        protected override PACType CurPac => PACType.Special;
        public ModelTiering(IBLDocument doc, MVOEntry mvo, ActionTypes action)
            : base(MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>())
        {
            // Init must run first: it sets isNoMVO, actionType and ProductFamily, which later
            // tiering steps read.
            this.Init(mvo, action);
            this.InitContextAndMTE(mvo, action);
            this.InitVirtualSets(doc, mvo);

        }

        private void Init(MVOEntry mvo, ActionTypes action)
        {
            this.isNoMVO = ModelTieringConsts.IsNoMVO(mvo);
            this.actionType = action;
            if (mvo != null)
            {
                this.ProductFamily = mvo.Productfamily;
            }
        }

        private void InitContextAndMTE(MVOEntry mvo, ActionTypes action)
        {
            ModelTieringEngineBuildWorkflow buildWorkflow = new ModelTieringEngineBuildWorkflow(mvo);
            ModelTieringEngineBuildContext context = buildWorkflow.Run(action);
            // Only the current engine is kept; the build context itself is not stored.
            this.mte = context.CreateCurrent();

        }
        private void InitVirtualSets(IBLDocument doc, MVOEntry mvo)
        {
            // Without a model entry no virtual sets are created.
            if (mvo == null)
            {
                return;
            }

            VirtualSetsInit virtualSetsInit = new VirtualSetsInit(mvo, doc, this.ProcessVirtualField);
            virtualSetsInit.Init();
        }

        internal void ProcessVirtualField(IField field)
        {
            // The true flag marks the field as virtual; ProcessField passes false for ordinary
            // fields.
            this.ProcessFieldInternal(field, true);
        }

        /// <summary>
        /// Create a model number entry
        /// </summary>
        /// <param name="productFamily">the operateProductFamily</param>
        /// <param name="version">the decoded mato version</param>
        /// <param name="region"></param>
        /// <param name="modelNumber">the model number</param>
        /// <returns></returns>
        public static MVOEntry CreateEntry(ProductFamily productFamily, BLVersion version, RegionName region, string modelNumber)
        {
            MVOEntry entry = new PCRMVOEntry()
            {
                Region = region,
                Version = version,
                Productfamily = productFamily,
                ModelNumber = modelNumber
            };

            return entry;
        }
        public void ProcessField(IField blField)
        {
            this.ProcessFieldInternal(blField, false);
        }

        protected override void StructureFieldFixup(IField blField)
        {
            StructureFieldsFixups.Fixup(blField);
        }

        protected override void ProcessDefaultValuesPerRecord(IField blField)
        {
            ProcessDefaultValuePerRecord(blField);
        }
        protected override void ProcessMasterFieldTieredOut(IField blField)
        {
            if (!(blField is IRefField refField))
            {
                return;
            }

            // Every master field named by the reference field takes the same tiered-out state as
            // the reference field.
            IList<string> secondMaster = refField.MasterFieldPath;
            if (secondMaster == null || !secondMaster.Any())
            {
                return;
            }

            foreach (string name in secondMaster)
            {
                // Masters are looked up only among siblings under the same parent; names not found
                // there are skipped.
                INode node = blField.Parent.GetChild(name);
                if (node != null)
                {
                    node.TieredOut = blField.TieredOut;
                }
            }
        }

        /// <summary>
        /// Handle the tediered ou for a record set.
        /// </summary>
        /// <param name="blRecset"></param>
        /// <param name="familyTieredOut">Whether the record set is tiered out by family pac</param>
        protected override void ProcessRecordsetTieredOut(IRecSet blRecset, bool familyTieredOut)
        {
            // Without a model entry, the record set is tiered out when the family tiers it out or
            // the family is not visible, and embedded sets follow their parent.
            if (isNoMVO)
            {
                blRecset.TieredOut = familyTieredOut || !mte.ModelTieringData.IsFamilyVisible;
                this.ProcessEmbeddedSetTieredOutbyParent(blRecset);
            }
            else
            {
                base.ProcessRecordsetTieredOut(blRecset, familyTieredOut);
            }
        }

        private void ProcessDefaultValuePerRecord(IField blField)
        {
            if (this.mte.ModelTieringData.DefaultValuesPerRecords == null
                || !this.mte.ModelTieringData.DefaultValuesPerRecords.Any())
            {
                return;
            }

            // Record numbers are 1-based here: RecNum 0 maps to key 1. The cast assumes the
            // field's parent is a record.
            int recordNumber = (blField.Parent as IRecord).RecNum + 1;
            bool isInMultipleRecset = blField.Parent.RecSet.RecSetType == SetType.MULTIPLE;
            // In a MULTIPLE set the outer record is looked up two levels higher, e.g. field in
            // inner record 2 of outer record 0 gives top 1 and record 3.
            int topRecordNumber = isInMultipleRecset ? (blField.Parent.Parent.Parent as IRecord).RecNum + 1 : recordNumber;
            KeyValuePair<int, Dictionary<int, string>> defaultValues = this.mte.ModelTieringData.DefaultValuesPerRecords.FirstOrDefault(x => x.Key == topRecordNumber);
            // A default pair means no entry for this record; a real entry with key 0 and a null
            // dictionary would be treated the same way.
            if (defaultValues.Equals(default(KeyValuePair<int, Dictionary<int, string>>)))
            {
                return;
            }

            // Outside a MULTIPLE set, defaults apply only in Normal document mode, and the first
            // value for the record is used.
            if (isInMultipleRecset || (blField.Document.DocMode == DocMode.Normal))
            {
                KeyValuePair<int, string> recordDefaultValue = isInMultipleRecset ? defaultValues.Value.FirstOrDefault(x => x.Key == recordNumber) : defaultValues.Value.FirstOrDefault();
                // A missing key gives the default pair, so no value is written.
                if (!recordDefaultValue.Equals(default(KeyValuePair<int, string>)))
                {
                    this.SetFieldValue(blField, recordDefaultValue.Value, true, true);
                }
            }
        }

        public void ProcessRecordset(IRecSet blRecset)
        {
            base.ProcessRecset(blRecset);
        }

        /// <summary>
        /// Find these fields' values by the mto file on current Document.
        /// </summary>
        /// <param name="fieldsName">key: full name of the Field.
        /// For example: "recSet(0)/DMR(0)/Tx Frequency/Standard"
        /// value: the value of the Field</param>
        /// <returns>for example, a combo field <param>Tx Frequency/Standard</param> may have follow other fields TX Frequency/Offset and Tx Frequency/TxOffsetDirection</returns>
        public Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName)
        {
            return base.GetMTFDataInCurrentMVO(fieldsName);
        }

        /// <summary>
        /// Get values for the PCI fields on the current Document.
        /// </summary>
        /// <param name="strHostVersion">the host software version on current Document</param>
        /// <returns>an empty list, no PCI bits are set</returns>
        public List<KeyValuePair<string, bool>> GetPCIBitsToBeSet(string strHostVersion)
        {
            // Always empty, so no PCI bits are set for these radios.
            return new List<KeyValuePair<string, bool>>();
        }

        public List<KeyValuePair<string, bool>> GetPCIBitsForDepotCPCreation(string strHostVersion)
        {
            return new List<KeyValuePair<string, bool>>();
        }

        /// <summary>
        /// Get PCI firmware versions which need to be handled specially.
        /// </summary>
        /// <returns>an empty list, no firmware version is handled specially</returns>
        public List<string> GetPCIFirewareVersions()
        {
            return new List<string>();
        }

        public List<string> GetPCIFields()
        {
            return new List<string>();
        }

        /// <summary>
        /// The model number and flashcode are always valid.
        /// </summary>
        /// <returns>
        /// <param name="isValid">always true</param>
        /// <param name="resultAlert">always empty</param>
        /// </returns>
        public (bool isValid, string resultAlert) ValidateModelNumberAndFlashcode()
        {
            // No validation takes place; callers always get success with no alert.
            return (true, string.Empty);
        }

        /// <summary>
        /// Validating the FPS in the flashcode is not supported.
        /// </summary>
        /// <param name="hOptions">FPS options from the flashcode</param>
        public (bool isValid, string resultAlert) ValidateFlashcode(List<string> hOptions)
        {
            // Callers must not call this for these radios; it always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// No FPS default value is set.
        /// </summary>
        /// <param name="blField"></param>
        public void SetPossibleFPSDefaultValue(IField blField)
        {
        }

        /// <summary>
        /// No FPS options exist.
        /// </summary>
        /// <returns>an empty list of HOption</returns>
        public List<HOption> GetFPSOptions()
        {
            return new List<HOption>();
        }

        /// <summary>
        /// No options are available for test.
        /// </summary>
        /// <returns>an empty list</returns>
        public List<string> GetAvailableOptionForTest()
        {
            return new List<string>();
        }

        public List<OptionDesc> GetHOptions(string flashCode)
        {
            // Always throws; flashcode options are not supported for these radios.
            throw new NotSupportedException();
        }

        public void RemoveNodeFromStructureForPacking(IBLDocument doc)
        {

        }

        public void ProcessSpecailRecordset(IRecSet blRecset)
        {
        }

        Dictionary<string, int> IModelTiering.GetRecsetNumber(List<string> recsetName)
        {
            return base.GetRecsetNumber(recsetName);
        }
    }
}
