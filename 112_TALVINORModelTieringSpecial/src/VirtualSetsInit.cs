using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures;
using System.Linq;
using TALVINOR.ModelTiering.Special;
using TALVINOR.RadioFeatures.Consts;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Engine;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Initialize virtual sets by applying mvo entry
    /// </summary>
    internal class VirtualSetsInit
    {
        private readonly MVOEntry mvo;
        private readonly VirtualFieldProcessDelegate processor;
        private readonly BL.Core.Interface.IBLDocument doc;

        public VirtualSetsInit(MVOEntry mvo, BL.Core.Interface.IBLDocument doc, VirtualFieldProcessDelegate processor)
        {
            this.mvo = mvo;
            this.processor = processor;
            this.doc = doc;
        }

        /// <summary>
        /// Init VirtualRadioModel and VirtualRadioOptions sets.
        /// It creates all the default features for the virtual fields,
        /// described in ModelTieringConsts.VirtualFieldToDefault 
        /// Also sets (overwrite above default values) 
        /// relevant MVO entry for ModelNumber, TanapaNumber, Region
        /// and selected HOptions to the CFS fields.
        /// </summary>
        public void Init()
        {
            // With no virtual sets there is nothing to initialise.
            var virtualSets = ModelTieringConsts.GetVirtualSets(doc);
            
            if (virtualSets == null)
            {
                return;
            }

            if (virtualSets.ContainsKey("VirtualRadioModel"))
            {
                InitVirtualModel(virtualSets["VirtualRadioModel"]);
            }

            if (virtualSets.ContainsKey("VirtualRadioOptions"))
            {
                InitVirtualOption(virtualSets["VirtualRadioOptions"]);
            }

            if (virtualSets.ContainsKey("Radios"))
            {
                // For Radios only the structure is walked; InitVirtualOption uses Accept instead.
                using (var visitor = new VirtualFieldInitVisitor(processor))
                {
                    virtualSets["Radios"].AcceptStructureOnly(visitor);
                }
            }
        }

        /// <summary>
        /// Init method to set virtual model attributes
        /// </summary>
        /// <param name="virtualModelFields">virtual model attribute names</param>
        private void InitVirtualModel(BL.Core.Interface.IRecord virtualModelFields)
        {
            // Defaults from the processor are applied first, so the MVO values set below overwrite
            // them.
            using (var visitor = new VirtualFieldInitVisitor(processor))
            {
                virtualModelFields.AcceptStructureOnly(visitor);
            }

            // IDString is split on '_': the first part is the model number and the optional second
            // is the Tanapa number, e.g. "T3000A_ABC" gives "T3000A" and "ABC".
            var mvoTanapa = this.mvo.IDString.Split('_');
            virtualModelFields.GetFieldNotNull<BL.Core.Interface.IStrField>("RS_MODELNUM").Default = mvoTanapa[0];
            if (mvoTanapa.Length > 1)
            {
                virtualModelFields.GetFieldNotNull<BL.Core.Interface.IStrField>("RS_TANAPANUM").Default = mvoTanapa[1];    
            }

            virtualModelFields.GetFieldNotNull<BL.Core.Interface.IListField>("RS_RGNID").Default = mvo.Region.ToString();
        }

        /// <summary>
        /// Init method to set virtual option attributes
        /// </summary>
        /// <param name="virtualOptions">Block having virtual option attributes</param>
        private void InitVirtualOption(BL.Core.Interface.IRecord virtualOptions)
        {
            using (var visitor = new VirtualFieldInitVisitor(processor))
            {
                virtualOptions.Accept(visitor);
            }

            // When there are no options, the CFS fields keep the processor defaults instead of all
            // being set to CFS_DISABLED.
            if (mvo.Options == null || !mvo.Options.Any())
            {
                return;
            }

            foreach (var field in virtualOptions.Children)
            {
                var cfsField = field as BL.Core.Interface.IListField;
                if (cfsField != null && cfsField.Applicable)
                {
                    SetCFSFieldDefaultByOptions(cfsField);
                }
            }
        }

        /// <summary>
        /// Feature from the options for artifical CFS2 object for
        /// the specific cfs feature.
        /// </summary>
        /// <param name="cfsField">CFS2 field object.</param>
        private void SetCFSFieldDefaultByOptions(BL.Core.Interface.IListField cfsField)
        {
            // Only the first option whose tag matches the field name is used.
            HOption selectedOption = (from option in mvo.Options
                                      where option.OptionTag == cfsField.Name
                                      select option).FirstOrDefault();

            if (selectedOption != null)
            {
                if (selectedOption is PCRHOption && (selectedOption as PCRHOption).IsFree)
                {
                    cfsField.Default = TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.FREE.Key;
                }
                else
                {
                    cfsField.Default = TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_ENABLED.Key;
                }
            }
            else
            {
                // An applicable CFS field with no matching option defaults to disabled.
                cfsField.Default = TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Key;
            }
        }   
    }
}
