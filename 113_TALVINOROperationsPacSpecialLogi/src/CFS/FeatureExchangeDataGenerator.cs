/*
 * Builds FeaturesExchangeData in two parts. The hash input is made of byte blocks cut from
 * validation fields chosen per product family. The feature code IDs come either from an explicit
 * CPS list or from the radio's visible features. The public Generate applies the gates (bit 32 of
 * the change indicator, not NIGHTFURY, device not CLL-capable), and the protected Generate does
 * the work. The fields are protected so that a subclass can set them, _cpsFeatures in particular.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Operations.Interface;
using BL.Operations.PacSpecialLogic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    internal class FeatureExchangeDataGenerator
    {
        private const int SpecialUpgradeFlag = 32;
        private const int UserVisibleStatus = 128;

        protected ProductFamily productFamily;
        protected PbaObject targetPba;
        protected PCRDeviceInfo devInfo;
        protected MatrixRadio pcrRadio;
        /// <summary>
        /// Null here selects the branch that reads the radio's visible features; a non-null list
        /// selects the CPS branch.
        /// </summary>
        protected List<CpsFeatureItem> _cpsFeatures;
        private readonly ICompileIntegration _compileIntegration;

        public FeatureExchangeDataGenerator(ProductFamily productFamily, Radio radio,
            PbaObject targetPba, PCRDeviceInfo devInfo)
        {
            this.productFamily = productFamily;
            this.targetPba = targetPba;
            this.devInfo = devInfo;
            this.pcrRadio = radio as MatrixRadio;
            this._cpsFeatures = null;
            // The compile integration is resolved from the global container, not passed in.
            _compileIntegration = DependencyInjectionMainContainer.
                MainDependencyInjectionContainer.GetInstance<ICompileIntegration>();
        }

        public virtual FeaturesExchangeData Generate(int? changeIndicator)
        {
            // With a null indicator, the first clause is false by nullable lifting, so the family
            // and CLL checks decide. devInfo is read only when the first two clauses are false.
            if ((changeIndicator & SpecialUpgradeFlag) == 0
                || productFamily == ProductFamily.NIGHTFURY || devInfo.IsCLLCapable)
            {
                return null;
            }
            return Generate();
        }

        protected FeaturesExchangeData Generate()
        {
            var exchangeData = new FeaturesExchangeData()
            {
                XmlBufferInput = GetDataBlocksForHash()
            };
            // The hash blocks are built first, and then the feature codes and names are appended
            // to the same object.
            FillActivateFeatureCodes(exchangeData);
            return exchangeData;
        }

        private void FillActivateFeatureCodes(FeaturesExchangeData exchangeData)
        {
            // The CPS branch adds only code IDs and no feature names.
            if (_cpsFeatures != null)
            {
                foreach (var cpsFeature in _cpsFeatures)
                {
                    // A null or empty result from the license table is skipped, so that feature
                    // adds no code ID.
                    var licenseNameBinary = RadioLicensesTable.GetFeatureCodeByGroupID(cpsFeature.featureName);
                    if (licenseNameBinary != null && licenseNameBinary.Any())
                    {
                        exchangeData.FeatureCodeIDs.Add(licenseNameBinary);
                    }
                }
            }
            else
            {
                foreach (var radioFeature in pcrRadio.RadioFeatures
                    .Where(option=>option.DisplayStatus == UserVisibleStatus))
                {
                    var licenseNameBinary = RadioLicensesTable.GetFeatureCodeByGroupID(radioFeature.LicenseName);
                    // In this branch every visible feature's name is added, even when it has no
                    // matching code.
                    exchangeData.FeatureNames.Add(radioFeature.FeatureName);
                    if (licenseNameBinary != null && licenseNameBinary.Any())
                    {
                        exchangeData.FeatureCodeIDs.Add(licenseNameBinary);
                    }
                }
            }           
        }

        private List<DataBlockItem> GetDataBlocksForHash()
        {
            var fieldsForHash = GetFieldsForHash();

            return GetDataBlocksForHash(fieldsForHash);
        }

        /// <summary>
        /// Walks the fields in list order and extends the current block when a field has the same
        /// partition and block type and starts exactly at the block's end byte. Otherwise it opens
        /// a new block named T0, T1 and so on. Example: fields at bit 0 (16 bits) and bit 16 (8
        /// bits) give one block at byte 0 of length 3. BlockID is not compared, and bit values are
        /// truncated to whole bytes.
        /// </summary>
        private List<DataBlockItem> GetDataBlocksForHash(List<ValidationField> fieldsForHash)
        {
            var dataBlocks = new List<DataBlockItem>();

            DataBlockItem item = null;
            int index = 0;
            foreach (var field in fieldsForHash)
            {
                if (item != null && item.PartitionID == field.PartitionID &&
                    item.BlockType == field.BlockType &&
                    item.Offset + item.Length == field.OffsetInBits / 8)
                {
                    item.Length += (int) field.LengthInBits / 8;
                    continue;
                }

                item = new DataBlockItem("T" + index, field.PartitionID,
                    field.BlockType, 0, (int) field.OffsetInBits / 8, (int) field.LengthInBits / 8);

                dataBlocks.Add(item);
                // The index counts blocks, not fields, so the names stay consecutive after merges.
                index ++;
            }
            return dataBlocks; 
        }

        /// <summary>
        /// Resolves the family's hash field names through the compile integration and flattens the
        /// groups, skipping any null group. The order of the resulting list decides how the blocks
        /// merge.
        /// </summary>
        private List<ValidationField> GetFieldsForHash()
        {
            var fieldsInfo = FieldsIDForFxpHash.GetFieldsInfo(productFamily);
            var validationInfoList = fieldsInfo;

            var validationFieldList = _compileIntegration.PopulateValidationFields(
                validationInfoList, productFamily, targetPba, devInfo);

            var fieldsList = new List<ValidationField>();
            foreach (var validationFields in validationFieldList)
            {
                if (validationFields.validationFieldList != null)
                {
                    fieldsList.AddRange(validationFields.validationFieldList);
                }
            }
            return fieldsList;
        }
    }
}
