/*
 * Generates feature exchange data from an explicit list of CPS features, with no gating. The
 * constructor sets _cpsFeatures, so the base class fills feature codes from that list instead of
 * from the radio's visible features. Generate ignores the change indicator and skips the flag,
 * family and CLL checks.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    internal class CpsFeatureExchangeDataGenerator : FeatureExchangeDataGenerator
    {
        public CpsFeatureExchangeDataGenerator(ProductFamily productFamily, Radio radio,
            PbaObject targetPba, PCRDeviceInfo devInfo, List<CpsFeatureItem> radioFeatures)
            : base(productFamily, radio, targetPba, devInfo)
        {
            // These assignments repeat what the base constructor has already stored. The only new
            // value is _cpsFeatures.
            this.productFamily = productFamily;
            this.targetPba = targetPba;
            this.devInfo = devInfo;
            this.pcrRadio = radio as MatrixRadio;
            this._cpsFeatures = radioFeatures;
        }

        /// <summary>
        /// changeIndicator is ignored, so data is produced even when the indicator is null or bit
        /// 32 is clear.
        /// </summary>
        public override FeaturesExchangeData Generate(int? changeIndicator)
        {
            return Generate();
        }
    }
   

}
