/*
 * Encrypts the challenge password on Pack and decrypts it on UnPack through one
 * EncryptorWifiAdapter created per converter, keyed by the item's DCI_GUID together with a
 * physical serial number. Pack reads the serial from CS_PHYSICALSERIALNUM on the first Radios
 * record and stores the encrypted result as a ByteArrayValue; if any input is missing it uses the
 * plain base Pack. UnPack takes the serial from the compile context's PCRDeviceInfo, replaces the
 * CP value with decrypted text when it can, and then always hands off to the base.
 */
using System;
using System.IO;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DeviceCertificate
{
    /// <summary>
    /// When packing/unpacking DCI_CHALLENGEPASSWORD Field,
    /// encryption or decryption should be performed, because we need encrypt password before write them into CPS,
    /// The key used for encrypting passwords is the combination of two unique identifiers, which are DCI_GUID of the device certificate item and CS_PHYSICALSERIALNUM of the radio respectively.
    /// </summary>
    [BLValueConverter("DeviceCertificateItems", "DCI_CHALLENGEPASSWORD", (ProductFamily)8196, "")]
    public class DevicecertificateChallengepasswordConverter : CPStringConverter
    {

        private readonly EncryptorWifiAdapter _encryptor;

        public DevicecertificateChallengepasswordConverter():base()
        {
            _encryptor = new EncryptorWifiAdapter();
        }
        #region Overrides of AbstractBLValueConverter

        public override void Pack(IField dlField)
        {
            var dciguid = dlField.GetSibling<IStrField>("DCI_GUID");
            var pSerial = dlField.Document.Root.GetRecSetOfTopLevel("Radios")[0].GetField<IStrField>("CS_PHYSICALSERIALNUM");
            var pField = dlField.GetSibling<IStrField>("DCI_CHALLENGEPASSWORD");
            if (pField != null && pSerial != null&&dciguid!=null)
            {
                var encryptedCode = _encryptor.EncryptWifiEnterpriseChallengePassword(pField.Value, dciguid.Value, pSerial.Value, pField.MaxLength);
                ByteArrayValue byteArrayValue = new ByteArrayValue();
                // Each element of the encrypted result is passed through Convert.ToByte, so every
                // element must fall in 0..255 or an OverflowException is thrown.
                using (var memoryStream = new MemoryStream(encryptedCode.Select(t => Convert.ToByte(t)).ToArray()))
                {
                    byteArrayValue.Data = memoryStream;

                    dlField.CPValue = byteArrayValue;
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            if (!string.IsNullOrEmpty(dlField?.CPValue.ToString()))
            {
                var byteArrayValue = dlField.CPValue as ByteArrayValue;
                var stream = byteArrayValue.Data;

                var dciguid = dlField.GetSibling<IStrField>("DCI_GUID");
                // Decryption needs the serial of the device being read, so it happens only inside
                // a compile context that carries PCRDeviceInfo; otherwise the still-encrypted CP
                // value reaches base.UnPack.
                if (ConverterContext is BL.Compile.Service.Interface.ICompileContext ctx && ctx.DeviceInfo is Pritatro.Common.Communication.CommonUtil.PCRDeviceInfo deviceInfo)
                {
                    string pSerial = deviceInfo.PhysicalSerialNumber;
                    {
                        if (dciguid != null)
                        {
                            dlField.CPValue = _encryptor.DecryptWifiEnterpriseChallengePassword(stream.ToArray(), dciguid.Value, pSerial);
                        }
                    }
                }
            }

            // Runs on every path, whether or not the CP value was replaced by decrypted text
            // above.
            base.UnPack(dlField);
        }
        #endregion
    }
}
