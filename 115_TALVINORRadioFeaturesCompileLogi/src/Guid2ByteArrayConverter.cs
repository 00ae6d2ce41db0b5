/*
 * Packs a UUID string into bytes and unpacks it back into hyphenated lowercase form, reusing the
 * hex-to-byte helpers of its base class.
 */
using System;
using System.IO;
using BL.Core.Interface;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("GeneralSettings", "RC_LASTJOBSETUUID", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR)]
    public class Guid2ByteArrayConverter : HexStr2ByteArrayConverter
    {
        public override void Pack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            // An empty value packs as Guid.Empty. Removing the hyphens leaves 32 hex characters,
            // which become 16 bytes.
            var guidValueString = !string.IsNullOrEmpty(strField.Value) ? GenerateUUIDString(strField.Value) : GenerateUUIDString(Guid.Empty.ToString());
            var data = CvtStr2ByteArray(guidValueString, guidValueString.Length);
            strField.CPValue = new ByteArrayValue() { Data = new MemoryStream(data) };
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
            var strField = dlField.Cast<IStrField>();
            // The base UnPack trims leading zeros, so they are restored to 32 characters first:
            // "1" becomes 31 zeros followed by 1.
            var paddedUuid = strField.Value.Length < 32 ? strField.Value.Insert(0, new string('0', 32 - strField.Value.Length)) : strField.Value;
            strField.Value = AddHyphensToUUID(paddedUuid);
        }

        protected string GenerateUUIDString(string guid = null)
        {
            if (string.IsNullOrEmpty(guid)) { guid = Guid.NewGuid().ToString(); }
            return guid.Replace("-", "").ToUpperInvariant();
        }

        protected string AddHyphensToUUID(string value)
        {
            // Offsets 8, 13, 18 and 23 count the hyphens already inserted, giving the 8-4-4-4-12
            // grouping; any length other than 32 is returned unchanged.
            return !string.IsNullOrEmpty(value) && value.Length == 32 ? value.Insert(8, "-").Insert(13, "-")
                .Insert(18, "-").Insert(23, "-").ToLowerInvariant() : value;
        }
    }
}
