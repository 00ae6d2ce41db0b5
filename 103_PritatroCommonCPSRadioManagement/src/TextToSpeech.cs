/*
 * Presents a text-to-speech package summary for editing. The language, speaker, voice gender and
 * package name pass straight through to the summary cast as PCRTextToSpeechSummary. The three
 * reference counts read 0 and skip writes when the summary is another type. Size converts the
 * stored byte count to whole units of Constants.KByte, rounded up.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class TextToSpeech : PackageBase
    {
        /// <summary>
        /// Starts from an empty text-to-speech summary, so the casts in the pass-through properties
        /// succeed.
        /// </summary>
        public TextToSpeech()
           : base(new PCRTextToSpeechSummary())
        {
        }

        public TextToSpeech(PackageSummary summary)
            : base(summary)
        {
        }

        public long Size
        {
            get
            {
                if (SummaryEntity.FileSize == null)
                {
                    return 0;
                }

                // With K for Constants.KByte, 2K bytes read as 2 and 2K + 1 bytes read as 3; no
                // stored size reads as 0.
                return (SummaryEntity.FileSize.Value + Constants.KByte - 1) / Constants.KByte;
            }

            set
            {
                // Stores (value - 1) * K + 1 bytes, so value 2 stores K + 1, which the getter
                // rounds back up to 2.
                SummaryEntity.FileSize = (value * Constants.KByte) - (Constants.KByte - 1);
            }
        }

        public string LanguageID
        {
            get
            {
                // Requires the summary to be a PCRTextToSpeechSummary, since the cast result is
                // used without a check.
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                return summary.LanguageID;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                summary.LanguageID = value;
            }
        }

        public string SpeakerName
        {
            get
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                return summary.SpeakerName;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                summary.SpeakerName = value;
            }
        }

        public byte VoiceGender
        {
            get
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                return summary.VoiceGender;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                summary.VoiceGender = value;
            }
        }

        public string PackageName
        {
            get
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                return summary.PackageName;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                summary.PackageName = value;
            }
        }

        /// <summary>
        /// Reads 0 for a summary of another type, and the setter then does nothing.
        /// </summary>
        public int ReferencesInConfigurationRadios
        {
            get
            {
                var refCount = 0;
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                if (summary != null)
                {
                    refCount = summary.ReferenceCountInConfigurationRadios;
                }

                return refCount;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                if (summary != null)
                {
                    summary.ReferenceCountInConfigurationRadios = value;
                }
            }
        }

        public int ReferencesInTemplateRadios
        {
            get
            {
                var refCount = 0;
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                if (summary != null)
                {
                    refCount = summary.ReferenceCountInTemplateRadios;
                }

                return refCount;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                if (summary != null)
                {
                    summary.ReferenceCountInTemplateRadios = value;
                }
            }
        }

        /// <summary>
        /// Counted separately from the two radio reference counts above, each from its own summary
        /// field.
        /// </summary>
        public int ReferencesInTemplate
        {
            get
            {
                var refCount = 0;
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                if (summary != null)
                {
                    refCount = summary.ReferenceCountInTemplate;
                }

                return refCount;
            }

            set
            {
                var summary = SummaryEntity as PCRTextToSpeechSummary;
                if (summary != null)
                {
                    summary.ReferenceCountInTemplate = value;
                }
            }
        }

        /// <summary>
        /// Held only on this object and not copied into the summary.
        /// </summary>
        public string PAC { get; set; }
    }
}
