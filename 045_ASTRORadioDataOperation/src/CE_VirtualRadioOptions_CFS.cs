/*
 * Builds the options-collection XML for the current radio. The single string node's value is the
 * flash code, the model number comes from the VirtualRadioModel identity record, and both go to
 * the ASTRO operations instance.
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
    public class CE_VirtualRadioOptions_CFS : CE_Base_OneWay
    {
        public CE_VirtualRadioOptions_CFS(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            INode pleaseDoRadioIDModelChangedRelatedSync = blNodes[0];

            string flashCode = (pleaseDoRadioIDModelChangedRelatedSync as IStrField).Value;
            string modelNumber;

            IRecord virtualRadioModel = pleaseDoRadioIDModelChangedRelatedSync.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // Without the VirtualRadioModel record there is no model number, so a DataNotFound
            // CommonException is thrown instead of returning a value.
            if (virtualRadioModel != null)
            {
                modelNumber = (virtualRadioModel.GetChild("RadInfoGeneralModelNumber_A8539") as IStrField).Value;
            }
            else
            {
                throw new CommonException(Pritatro.Common.CustomException.CommonErrorCode.DataNotFound);
            }

            // The factory is asked for the operations instance on each call; the model number and
            // flash code pick the collection, which is then serialized to XML.
            return ASTROOperationsFactory.GetASTROOperationsInstance().Get_ASTRO_OptionsCollection(modelNumber, flashCode).SerializeToXML();
        }
    }
}
