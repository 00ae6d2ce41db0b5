/*
 * Returns the radio features for the current radio. The single string node's value is the flash
 * code and the model number comes from the VirtualRadioModel identity record; the product line of
 * the node's document then selects which features the options collection returns.
 */
using System.Collections.Generic;
using ASTRO.RadioFeatures.Utility;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using ASTRO.ConfigurationEditor.SpecialOperations;

namespace ASTRO.RadioDataOperation
{
    public class CE_VirtualRadioOptions_RadioFeatures : CE_Base_OneWay
    {
        public CE_VirtualRadioOptions_RadioFeatures(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            INode pleaseDoRadioIDModelChangedRelatedSync = blNodes[0];

            // The product line comes from the node's document, not from the model record.
            ProductFamily productLine = pleaseDoRadioIDModelChangedRelatedSync.Document.ProductLine;
            string flashCode = (pleaseDoRadioIDModelChangedRelatedSync as IStrField).Value;
            string modelNumber;

            IRecord virtualRadioModel = pleaseDoRadioIDModelChangedRelatedSync.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // A missing VirtualRadioModel record throws a DataNotFound CommonException, so no
            // features are returned.
            if (virtualRadioModel != null)
            {
                modelNumber = (virtualRadioModel.GetChild("RadInfoGeneralModelNumber_A8539") as IStrField).Value;
                return ASTROOperationsFactory.GetASTROOperationsInstance().Get_ASTRO_OptionsCollection(modelNumber, flashCode).GetRadioFeatures(productLine);
            }
            else
            {
                throw new CommonException(Pritatro.Common.CustomException.CommonErrorCode.DataNotFound);
            }
        }
    }
}
