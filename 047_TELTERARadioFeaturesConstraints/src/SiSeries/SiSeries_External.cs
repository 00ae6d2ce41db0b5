/*
 * Record-level check on the P1/P2 short- and long-press button actions. When the current radio's
 * model number is HK2062A and the EnableAudioWhileRecordingVideo sibling is true, the
 * audio-mute/unmute-when-video-recording action is rejected with INVALIDPROGRAMMABLEBUTTON. Any
 * other combination is accepted.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TELTERA.RadioFeatures.Consts;

namespace TELTERA.RadioFeatures.Constraints.SiSeries
{
    [ConstraintSettingClass("SiSeries", ConstraintLevel.Record)]
    public static class SiSeries_External
    {
        [HostNode("Valid_ItemValue", "P1ShortPress")]
        [HostNode("Valid_ItemValue", "P1LongPress")]
        [HostNode("Valid_ItemValue", "P2ShortPress")]
        [HostNode("Valid_ItemValue", "P2LongPress")]
        [ReferSet("Radios")]
        public static bool ConSiSeriesSetProgramButtonItemValueIsValid(INode self, string value)
        {
            // CurRadio can be null. The null-conditional then leaves modelNumber null, so the
            // HK2062A comparison below is false and the value passes.
            var modelNumber = self.Document.CurRadio?.GetField("ModelNumber") as IStrField;
            var enableAudioWhileRecordingVideo = self.GetSibling("EnableAudioWhileRecordingVideo") as IBoolField;

            if (modelNumber?.Value == "HK2062A" && enableAudioWhileRecordingVideo.Value
                && value == P1Press_Lov.ID_AUDIOMUTE_UNMATEWHENVIDEORECORDING.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALIDPROGRAMMABLEBUTTON);
                return false;
            }

            return true;
        }
    }
}
