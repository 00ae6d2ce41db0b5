/*
 * Fills RS_DEVICESERIALNUM on unpack with the raw CP value of its RS_SERIALNUM sibling.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_DEVICESERIALNUM", (ProductFamily)8358, "")]
    public class SubscriberSerialNumberConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            var rsDeviceserialnumField = dlField.Cast<IStrField>();
            var rsSerialnumField = rsDeviceserialnumField.GetSiblingNotNull<IStrField>(FieldId.RS_SERIALNUM);
            // The cast lets a null CPValue through as null but throws if the sibling holds a
            // non-string.
            rsDeviceserialnumField.Value = (string)rsSerialnumField.CPValue;
        }
    }
}
