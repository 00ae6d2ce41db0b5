/*
 * Converts a device-certificate challenge password between plain text and encrypted bytes. Pack
 * encrypts it with the sibling GUID and the physical serial number from the first "Radios" record,
 * then stores the result as a ByteArrayValue. UnPack decrypts with the same GUID but takes the
 * serial number from the compile context's device info, then always passes the field on to the
 * base string unpacking. Pack uses the base string packing only when one of its three inputs is
 * missing.
 */
using System;
using System.IO;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Service.Interface;
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DeviceCertificate
{
    [BLValueConverter("DeviceCertificateItems", "DCI_CHALLENGEPASSWORD", ProductFamily.DP3400, "")]
    public class DeviceCertificate_ChallengePassword_Converter : CPStringConverter
    {
        /// <summary>
        /// Created once in the constructor and shared by Pack and UnPack.
        /// </summary>
        private readonly EncryptorWifiAdapter _encryptor;

        public DeviceCertificate_ChallengePassword_Converter() :
            base()
        {
            _encryptor = new EncryptorWifiAdapter();
        }
        public override void Pack(IField dlField)
        {
            var guid = dlField.GetSibling("DCI_GUID") as IStrField;
            // Takes the first record of the top-level "Radios" set, so that set must hold at least
            // one record.
            var physicalSerialNumber =
                (((dlField.Document.Root as INodePath).GetRecSetOfTopLevel("Radios")[0] as INodePath).GetField(
                    "CS_PHYSICALSERIALNUM") as IStrField);
            var challengePassword = dlField.GetSibling("DCI_CHALLENGEPASSWORD") as IStrField;

            if ((challengePassword != null) && (physicalSerialNumber != null) && (guid != null))
            {
                // The field's MaxLength goes to the encryptor alongside the text, GUID and serial
                // number.
                var encryptedPasswordBytes = _encryptor.EncryptWifiEnterpriseChallengePassword(challengePassword.Value,
                    guid.Value,
                    physicalSerialNumber.Value,
                    challengePassword.MaxLength);

                var value = new ByteArrayValue();

                // Each element is narrowed with Convert.ToByte, which throws OverflowException for
                // numeric values outside 0 to 255.
                using (
                    var stream =
                        new MemoryStream(
                            encryptedPasswordBytes.Select(u => Convert.ToByte(u))
                                .ToArray()))
                {
                    value.Data = stream;
                }

                dlField.CPValue = value;
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            var byteArray = dlField?.CPValue;

            // Decryption is tried only when CPValue is non-null and its string form is non-empty.
            if (!(string.IsNullOrEmpty(byteArray?.ToString())))
            {
                var stream = (dlField.CPValue as ByteArrayValue)?.Data;
                var guid = dlField.GetSibling("DCI_GUID") as IStrField;
                var context = ConverterContext as ICompileContext;
                // A context that is not an ICompileContext, or device info that is not a
                // PCRDeviceInfo, gives null here, and decryption is skipped.
                var deviceInfo = context?.DeviceInfo as PCRDeviceInfo;

                if (deviceInfo != null)
                {
                    var serialNumber = deviceInfo.PhysicalSerialNumber;

                    if (guid != null)
                    {
                        // The decrypted password replaces the byte form in CPValue, so the base
                        // UnPack below sees plain text.
                        dlField.CPValue = _encryptor.DecryptWifiEnterpriseChallengePassword(stream.ToArray(), guid.Value,
                            serialNumber);
                    }
                }
            }
            // This runs on every path, so when decryption is skipped the base converter receives
            // the CPValue unchanged.
            base.UnPack(dlField);
        }
    }
}
