/*
 * Gives the S5DECODER_ keys of one decoder definition record, each constant naming one key.
 * Sequence keys come in numbered sets of three. Each group sequence number is stored across two
 * fields.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of Decode Definition field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DecoderDefinitionsSet
    {
        public const string DefinitionName = @"S5DECODER_SYSALIAS";

        /// <summary>
        /// The value ends in SIGNALSYSITEM, which the constant name does not show.
        /// </summary>
        public const string S_5ToneSignalingSystem = @"S5DECODER_SIGNALSYSITEM";

        public const string DecoderType = @"S5DECODER_DECTYPE";

        public const string GroupType = @"S5DECODER_GRPTYPE";

        public const string CallForwardingAcknowledge = @"S5DECODER_CALLFWACKITEM";

        /// <summary>
        /// The _ms suffix belongs to the constant name only, not to the stored key.
        /// </summary>
        public const string Telegram1stToneDuration_ms = @"S5DECODER_FSTTONEDUR";

        public const string ExternalAlarm = @"S5DECODER_EXTALM";

        public const string DecoderOutputControl = @"S5DECODER_DECOUTPUTCTRL";

        public const string AutoResetStart = @"S5DECODER_AUTORSTSTART";

        public const string CallAnswerTimer = @"S5DECODER_CALLANSST";

        public const string CallBack = @"S5DECODER_CALLBK";

        public const string AutoAcknowledge = @"S5DECODER_AUTOACKITEM";

        public const string MatchingEncodeTelegram = @"S5DECODER_MATCHENCTELETYPEITEM";

        public const string PrivateCallTone = @"S5DECODER_INDIVIDUALCALLALERT";

        public const string GroupCallTone = @"S5DECODER_GROUPCALLALERT";

        public const string DecoderSequence1 = @"S5DECODER_DECSEQ1";

        public const string DecoderSequence2 = @"S5DECODER_DECSEQ2";

        public const string DecoderSequence3 = @"S5DECODER_DECSEQ3";

        /// <summary>
        /// Each GroupSequence n maps to an SnGRPEN key, for n from 1 to 3.
        /// </summary>
        public const string GroupSequence1 = @"S5DECODER_S1GRPEN";
        public const string GroupSequence2 = @"S5DECODER_S2GRPEN";
        public const string GroupSequence3 = @"S5DECODER_S3GRPEN";

        /// <summary>
        /// The _2 constants add a _PART2 suffix to the same three keys. Each group sequence n is
        /// therefore held in two fields, found under GroupSequencen and GroupSequencen_2.
        /// </summary>
        public const string GroupSequence1_2 = @"S5DECODER_S1GRPEN_PART2";
        public const string GroupSequence2_2 = @"S5DECODER_S2GRPEN_PART2";
        public const string GroupSequence3_2 = @"S5DECODER_S3GRPEN_PART2";
    }
}
