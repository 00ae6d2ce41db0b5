/*
 * Builds the CPS 2.0 variant of a text-to-speech package. The parsing is inherited from
 * PCRTTSProcessor, and only the final conversion is overridden: besides the fields the base
 * copies, it also fills Name and turns the major and minor versions into strings.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.PackageProcessor
{
    /// <summary>
    ///  Handler of PCR TTS(Text to Speech) Package
    /// </summary>
    public class PcrCps20TtsProcessor : PCRTTSProcessor
    {
        public override Package ConvertTTS2Package(TTSInformation ttsInfo)
        {
            PcrCps20TextToSpeech pkg = new PcrCps20TextToSpeech
            {
                //basic pkg information
                Name = ttsInfo.Name,
                LanguageID = ttsInfo.LanguageID,

                //TTS pkg information
                PackageName = ttsInfo.TTSName,
                SpeakerName = ttsInfo.SpeakerName,
                VoiceGender = ttsInfo.VoiceGender
            };

            pkg.RMFile = new RMFile
            {
                Url = ttsInfo.URL
            };

            // The UInt32 versions become plain decimal strings, for example 3 becomes "3".
            pkg.MajorVersion = ttsInfo.MajorVersion.ToString();
            pkg.MinorVersion = ttsInfo.MinorVersion.ToString();

            return pkg;
        }
    }
}
