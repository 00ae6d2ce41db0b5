/*
 * Validates WelcomeBitmapContent by checking that the record's ImageModel fits the radio's virtual
 * model. A NONE image model is accepted at once. Otherwise the radio family, tested in a fixed
 * order, picks a private helper that accepts only that family's ImageModel values. Any mismatch,
 * or a radio in none of the listed families, sends ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP and
 * returns false. ImageModel itself is derived from the content by WelcomeBitmapInternal, so this
 * in effect checks the bitmap's type against the radio.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WelcomeBitmap
{
    [ConstraintSettingClass(RecSet = WelcomeBitmapSetName.Objects.WelcomeBitmap, Level = ConstraintLevel.External)]
    public static class WelcomeBitmapExternal
    {
        /// <summary>
        /// Content attribute logic.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WelcomeBitmapSetName.Fields.WelcomeBitmapContent)]
        [ReferSet(DeviceSpecificDefaults.VirtualRadioModel)]
        public static bool WelcomeBitmapContent_Valid(INode self)
        {
            var imageModel = self.GetSiblingNotNull<IListField>(WelcomeBitmapSetName.Fields.ImageModel);
            // Looked up through the VirtualRadioModel set that the ReferSet attribute declares.
            var virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // NONE short-circuits before any radio family is consulted, so it is valid on every
            // radio.
            if (imageModel.Value == ImageModel_Lov.NONE.Key)
            {
                return true;
            }
            if (DeviceRelatedUtil.IsBali(virtualRadioModelSet))
            {
                return WelcomeBitmapContent_Valid_Bali(self, imageModel);
            }
            // Four radio families share one helper, which accepts either BELIZE or ZAMBEZI images.
            // The first family test that matches wins, so the order of these checks decides which
            // helper runs.
            if (DeviceRelatedUtil.IsBelizeFK(virtualRadioModelSet) 
                || DeviceRelatedUtil.IsBelizeLKRefresh(virtualRadioModelSet)
                || DeviceRelatedUtil.IsMackenzie(virtualRadioModelSet)
                || DeviceRelatedUtil.IsZambeziFK(virtualRadioModelSet))
            {
                return WelcomeBitmapContent_Valid_BelizeDisplayOrZambeziFK(self, imageModel);
            }
            if (DeviceRelatedUtil.IsBelizeLKLegacy(virtualRadioModelSet))
            {
                return WelcomeBitmapContent_Valid_BelizeLkLegacy(self, imageModel);
            }
            if (DeviceRelatedUtil.IsMalta(virtualRadioModelSet))
            {
                return WelcomeBitmapContent_Valid_Malta(self, imageModel);
            }
            if (DeviceRelatedUtil.IsRajangFK(virtualRadioModelSet))
            {
                return WelcomeBitmapContent_Valid_Rajang(self, imageModel);
            }
            // A radio model outside every family above rejects any image model other than NONE.
            self.SendInvalidError(CPSErrorCodes.ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP);
            return false;
        }

        /// <summary>
        /// Each helper below accepts its family's ImageModel keys and otherwise sends the shared
        /// error before returning false.
        /// </summary>
        private static bool WelcomeBitmapContent_Valid_Bali(INode self, IListField imageModel)
        {
            if (imageModel.Value == ImageModel_Lov.BALI.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP);
            return false;
        }

        private static bool WelcomeBitmapContent_Valid_BelizeDisplayOrZambeziFK(INode self, IListField imageModel)
        {
            // Accepts both BELIZE and ZAMBEZI for all four families routed here.
            if (imageModel.Value == ImageModel_Lov.BELIZE.Key || imageModel.Value == ImageModel_Lov.ZAMBEZI.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP);
            return false;
        }

        private static bool WelcomeBitmapContent_Valid_BelizeLkLegacy(INode self, IListField imageModel)
        {
            if (imageModel.Value == ImageModel_Lov.BELIZELK.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP);
            return false;
        }

        private static bool WelcomeBitmapContent_Valid_Malta(INode self, IListField imageModel)
        {
            if (imageModel.Value == ImageModel_Lov.MALTA.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP);
            return false;
        }

        private static bool WelcomeBitmapContent_Valid_Rajang(INode self, IListField imageModel)
        {
            if (imageModel.Value == ImageModel_Lov.RAJANGFK.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_INVALID_IMAGEMODEL_NOTMATCHBITMAP);
            return false;
        }
    }
}
