/*
 * Derives the WelcomeBitmap ImageModel from the bitmap content whenever the host asks for its
 * passive value. WelcomeBitmapExternal then checks that derived model against the radio.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WelcomeBitmap
{
    [ConstraintSettingClass(RecSet = WelcomeBitmapSetName.Objects.WelcomeBitmap, Level = ConstraintLevel.Internal)]
    public static class WelcomeBitmapInternal
    {
        /// <summary>
        /// ImageModel attribute setter.
        /// </summary>
        /// <param name="self"></param>
        [HostNode(HostNodeType.PassiveValueSetter, Field = WelcomeBitmapSetName.Fields.ImageModel)]
        public static void ImageModel_ValueSetter(INode self)
        {
            IListField imageModel = self.Cast<IListField>();
            IStrField welcomeBitmapContent = self.GetSiblingNotNull<IStrField>(WelcomeBitmapSetName.Fields.WelcomeBitmapContent);
            // Overwrites any existing ImageModel with the model type computed from the content;
            // the content sibling is required to exist.
            imageModel.Value = FieldValueRelatedUtil.GetWelcomeBitmapModelType(welcomeBitmapContent.Value);
        }
    }
}
