/*
 * Makes text-to-speech rule records editable, addable and deletable only while the enclosing
 * VoiceAnnouncement record's announcement type is TTS. All three checks share one private helper.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints
{
    [ConstraintSettingClass("TextToSpeechRuleSet", ConstraintLevel.Feature)]
    public static class TextToSpeechRuleSet_Internal
    {
        [HostNode("AddPrecheck", "RecSet")]
        [HostNode("Editable", "TTSRULE_KEY")]
        [HostNode("Editable", "TTSRULE_VALUE")]
        [ReferSet("VoiceAnnouncement")]
        public static bool TextToSpeechRuleSet_Editable(INode node)
        {
            // One method serves as the add precheck for the record set and as the editability rule
            // for both key and value fields.
            return IsAnnouncementTypeTTS(node);
        }

        private static bool IsAnnouncementTypeTTS(INode node)
        {
            // Looks up the nearest VoiceAnnouncement record above the node and compares its list
            // value with the TTS key.
            return (node.GetIntraTopSetRecord("VoiceAnnouncement").GetField("VAC_ANNOUNCEMENTTYPE") as IListField).Value == Consts.VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key;
        }



        #region DelPrecheck
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("VoiceAnnouncement")]
        public static bool TextToSpeechRuleSet_DelRecord(INode node, IRecord delRecord)
        {
            // Deleting follows the same rule, so rules can be neither added nor removed for a
            // non-TTS announcement.
            return IsAnnouncementTypeTTS(node);
        }
        #endregion
    }
}
