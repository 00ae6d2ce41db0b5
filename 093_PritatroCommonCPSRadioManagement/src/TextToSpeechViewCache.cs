/*
 * Sets up a paged package view cache for text-to-speech packages, using the TextToSpeech type and
 * an optional filter.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Data.Linq;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using ViewCache;
    using Server.CommonDBConstants;

    public class TextToSpeechViewCache : PackageViewCache<TextToSpeech>
    {
        public TextToSpeechViewCache(IFilter<TextToSpeech> filter = null)
            : base(PackageType.TextToSpeech, filter)
        {
            
        }
    }
}
