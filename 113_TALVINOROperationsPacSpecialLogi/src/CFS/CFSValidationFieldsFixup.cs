/*
 * Clears selected bits in the target PBA's validation data, but only when bit 32 of the change
 * indicator is set. Fixup asks GetFeatureFieldsToActivate for the fields of every radio feature
 * whose DisplayStatus is 128, with each name mapped through the derived-options map and the
 * duplicates removed. FixValidationField then finds the PBA field whose bit range contains each of
 * those fields and ANDs a mask into one byte of its Content. The injected compile integration and
 * the radio, PBA and device data given to the constructor are shared by every step.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Constructor.Interface;
using BL.Operations.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    internal class CFSValidationFieldsFixup
    {
        /// <summary>
        /// Bit 5 of the change indicator (value 32); when it is clear, Fixup returns early.
        /// </summary>
        private const int SpecialUpgradeFlag = 32;
        /// <summary>
        /// Only features whose DisplayStatus equals this value have their fields cleared.
        /// </summary>
        private const int UserVisibleStatus = 128;

        private readonly ProductFamily productFamily;
        private readonly PbaObject targetPba;
        private readonly DeviceInfo devInfo;
        private readonly MatrixRadio pcrRadio;
        private readonly ICompileIntegration _compileIntegration;

        public CFSValidationFieldsFixup(ProductFamily productFamily, Radio radio,
            PbaObject targetPba, DeviceInfo devInfo, ICompileIntegration compileIntegration)
        {
            this.productFamily = productFamily;
            this.targetPba = targetPba;
            this.devInfo = devInfo;
            this.pcrRadio = radio as MatrixRadio;
            _compileIntegration = compileIntegration;
        }

        public void Fixup(int? changeIndicator)
        {
            // Lifted nullable arithmetic applies: a null indicator makes the comparison false, so
            // only a non-null value with bit 32 clear returns here; e.g. 33 & 32 = 32 goes on, 1 &
            // 32 = 0 returns.
            if ((changeIndicator & SpecialUpgradeFlag) == 0)
            {
                return;
            }

            foreach (var featureField in GetFeatureFieldsToActivate())
            {
                FixValidationField(featureField);
            }
        }

        private List<ValidationField> GetFeatureFieldsToActivate()
        {
            // The handler factory comes from the global container, not from the constructor.
            var _mvoHandlerFactory = DependencyInjectionMainContainer.
                MainDependencyInjectionContainer.GetInstance<IMVOHandlerFactory>();
            var _mvoHandler = _mvoHandlerFactory.GetMvoHanlder(PACType.MATRIX);
            var derivedOptionsMap = _mvoHandler.GetDerivedOptionsMap();

            // Each visible feature's FeatureName is cast to PCR_CFSFeatureCode and its enum name
            // is used, renamed through the derived-options map. Distinct then compares by Name
            // only, so each field name is requested once.
            var validationInfoList = pcrRadio.RadioFeatures
                .Where(o=>o.DisplayStatus == UserVisibleStatus)
                .Select(f => CreateValidationInformation(derivedOptionsMap,
                                                         ((PCR_CFSFeatureCode)f.FeatureName).ToString()))
                .Distinct(new DistinctValidationInfoComparer()).ToList();

            // The compile integration turns the names into groups of validation fields for this
            // product family, PBA and device.
            var validationFieldList = 
                _compileIntegration.PopulateValidationFields(validationInfoList, productFamily,
                    targetPba, devInfo);
            var fieldsList = new List<ValidationField>();
            // Groups whose validationFieldList is null are skipped, and the rest are flattened
            // into one list.
            foreach (var validationFields in validationFieldList)
            {
                if (validationFields.validationFieldList != null)
                {
                    fieldsList.AddRange(validationFields.validationFieldList);
                }
            }
            return fieldsList;
        }

        private ValidationInformation CreateValidationInformation(
            Dictionary<string, string> derivedOptionsMap, string name)
        {
            string derivedOptionName = null;
            // A null map or a missing key leaves derivedOptionName null, so the original name is
            // kept; e.g. with the entry "A"→"B", name "A" becomes "B".
            derivedOptionsMap?.TryGetValue(name, out derivedOptionName);
            name = derivedOptionName ?? name;
            return new ValidationInformation {Name = name, isField = true};
        }

        private void FixValidationField(ValidationField field)
        {
            // Finds the first PBA field in the same partition, block type and block ID whose bit
            // range contains the feature field.
            var targetField = targetPba.ValidationFields.FirstOrDefault(x => 
                IsValidationFieldMatched(x, field));
            var fixupMask = GetFixupMask(field);
            var byteOffset = GetByteOffSet(targetField, field);
            // If no field contains it, targetField is null and this dereference throws a
            // NullReferenceException.
            targetField.Content[byteOffset] &= fixupMask;
        }

        /// <summary>
        /// Returns true when source covers target: source starts at or before target's first bit
        /// and ends at or after target's last bit.
        /// </summary>
        private bool IsValidationFieldMatched(ValidationField source, ValidationField target)
        {
            if (source.PartitionID != target.PartitionID || source.BlockType != target.BlockType
                || source.BlockID != target.BlockID)
            {
                return false;
            }

            if (source.OffsetInBits > target.OffsetInBits)
            {
                return false;
            }

            if (source.OffsetInBits + source.LengthInBits < target.OffsetInBits + target.LengthInBits)
            {
                return false;
            }
            return true;
        }

        private byte GetFixupMask(ValidationField target)
        {
            // Mask arithmetic, counting bits from the most significant bit of a byte. For offset
            // 10 and length 3: left = 8 - 2 = 6, right = 3, mask = 64 - 8 = 56 (0b00111000), and
            // the result is 0xC7, which clears those three bits. Only the byte that holds the
            // field's first bit is covered.
            var left = (int) (8 - target.OffsetInBits % 8);
            var right = left - (int) target.LengthInBits;
            var mask = (1 << left) - (1 << right);
            return (byte) (0xFF ^ (byte) mask);
        }

        private uint GetByteOffSet(ValidationField source, ValidationField target)
        {
            // Relies on the match check above, which guarantees that target starts at or after
            // source, so the unsigned subtraction stays non-negative; e.g. 26 - 16 = 10 bits gives
            // byte 1.
            return (target.OffsetInBits - source.OffsetInBits) / 8;
        }
    }   
}
