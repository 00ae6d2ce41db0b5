/*
 * Visitor that stamps each visited radio feature with the display parent that FeatureSpecial gives
 * for its feature ID and the product family fixed at construction.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    internal class DisplayParentVisitor : IRadioFeatureVisitor
    {
        private readonly ProductFamily _productFamily;

        public DisplayParentVisitor(ProductFamily productFamily)
        {
            _productFamily = productFamily;
        }

        public void Visit(RadioFeatureSet radioFeature)
        {
            radioFeature.DisplayParentFeatureID = FeatureSpecial.GetDisplayParentFeature(radioFeature.FeatureID, _productFamily);
        }
    }
}
