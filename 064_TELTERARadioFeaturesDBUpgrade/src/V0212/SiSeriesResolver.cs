/*
 * Upgrades the SiSeries master set to 02.12 by turning the stored EnableAudioWhileRecordingVideo
 * list value into a boolean.
 */
using BL.DBUpgrade;

namespace TELTERA.RadioFeatures.DBUpgrade.V0212
{
    [DBResolverSet(MasterSet = "SiSeries", ToVersion = "02.12")]
    class SiSeriesResolver
    {
        [DBResolver]
        public static void RecordingToEnableAudioWhileRecordingVideo(IResolverConext context)
        {
            var regSetAccessor = context.Master;
            var regEnableAudioFieldName = "EnableAudioWhileRecordingVideo";

            // Records without the field are skipped.
            if (regSetAccessor.IsFieldExist(regEnableAudioFieldName))
            {
                var value = regSetAccessor.GetFieldValue(regEnableAudioFieldName);
                // Any value other than these two list IDs is left as it is, so running the step
                // again on a boolean does not change it.
                if (value == "ID_VIDEOWITHAUDIO")
                    regSetAccessor.UpdateFieldValue(regEnableAudioFieldName, true);
                else if (value == "ID_VIDEOWITHOPTIONALAUDIO")
                    regSetAccessor.UpdateFieldValue(regEnableAudioFieldName, false);
            }
        }
    }
}
