/*
 * Gates text-to-speech rule records on the voice announcement setting. Adding, deleting, and
 * editing TTSRULE_KEY or TTSRULE_VALUE are allowed only while VAC_ANNOUNCEMENTTYPE in the
 * VoiceAnnouncement record equals the TTS key.
 */
namespace TALVINOR.RadioFeatures.Constraints.TextToSpeechRule
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;

    [ConstraintSettingClassAttribute("TextToSpeechRuleSet", ConstraintLevel.CSC)]
    public static class TextToSpeechRuleSetInternal
    {
        [ReferSetAttribute("VoiceAnnouncement")]
        [HostNodeAttribute("AddPrecheck", "RecSet")]
        [HostNodeAttribute("Editable", "TTSRULE_KEY")]
        [HostNodeAttribute("Editable", "TTSRULE_VALUE")]
        public static bool TextToSpeechRuleSet_Editable(INode node)
        {
            return IsAnnouncementTypeTTS(node);
        }

        private static bool IsAnnouncementTypeTTS(INode node)
        {
            // The list key is compared with == as an ordinal string match, so any other
            // announcement type returns false.
            return node.GetIntraTopSetRecord("VoiceAnnouncement").GetFieldNotNull<IListField>("VAC_ANNOUNCEMENTTYPE").Value == VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key;
        }

        [ReferSetAttribute("VoiceAnnouncement")]
        [HostNodeAttribute("DelPrecheck", "RecSet")]
        public static bool TextToSpeechRuleSet_DelRecord(INode node, IRecord delRecord)
        {
            // delRecord is ignored, and removal uses the same test as editing.
            return IsAnnouncementTypeTTS(node);
        }
    }
}
