/*
 * Reports whether the current radio is conventional-only. The single string node's value is the
 * flash code, the model number comes from the VirtualRadioModel identity record, and the ASTRO
 * operations instance makes the decision.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using ASTRO.ConfigurationEditor.SpecialOperations;

namespace ASTRO.RadioDataOperation
{
    public class CE_VirtualRadioOptions_IsConventionalOnlyRadio : CE_Base_OneWay
    {
        public CE_VirtualRadioOptions_IsConventionalOnlyRadio(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            INode pleaseDoRadioIDModelChangedRelatedSync = blNodes[0];

            string flashCode = (pleaseDoRadioIDModelChangedRelatedSync as IStrField).Value;
            string modelNumber;

            IRecord virtualRadioModel = pleaseDoRadioIDModelChangedRelatedSync.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // With the record present the answer is returned as a bool; without it a DataNotFound
            // CommonException is thrown.
            if (virtualRadioModel != null)
            {
                modelNumber = (virtualRadioModel.GetChild("RadInfoGeneralModelNumber_A8539") as IStrField).Value;
                return IsConventionalOnly(modelNumber, flashCode);
            }
            else
            {
                throw new Pritatro.Common.CustomException.CommonException(Pritatro.Common.CustomException.CommonErrorCode.DataNotFound);
            }
        }

        /// <summary>
        /// Delegates to the factory's operations instance, passing the model number first and the
        /// flash code second.
        /// </summary>
        private bool IsConventionalOnly(string ModelNumber, string FlashCode)
        {
            return ASTROOperationsFactory.GetASTROOperationsInstance().IsConventionalOnly(ModelNumber, FlashCode);
        }
    }
}
