using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitions
{
    /// <summary>
    /// Record-level rules for a single decoder definition; most depend on the Decoder Type list
    /// value of the same record.
    /// </summary>
    [ConstraintSettingClass("DecoderDefinitions", CSConstraintLevel.RecordSet)]
    public static class DecoderDefinitionsInternal
    {
        private static string GetDecoderType(INode self)
        {
            // Throws or fails through GetSiblingNotNull if the record has no Decoder Type field,
            // so every rule here assumes that field exists.
            return self.GetSiblingNotNull<IListField>("S5DECODER_DECTYPE").Value;
        }

        [HostNodeAttribute("Editable", "S5DECODER_CALLFWACKITEM")]
        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_AUTOACKITEM)]
        public static bool CallForwardingAcknowledge_Editable(INode self)
        {
            //When the Decoder Definition Decoder Type is "ACK1 Authorization" or "ACK1 Ringing", the Call Forwarding Acknowledge is not editable
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_EXTALM)]
        public static bool ExternalAlarm_Editable(INode self)
        {
            //When 5-Tone-Decoder Type is Stun, “Silent Interrogate”, ACK1 Authorization or ACK1 Ringing, the External Alarm is not editable
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps External Alarm consistent with ExternalAlarm_Editable: the same four types that
        /// lock the field also reset it to its default.
        /// </summary>
        [HostNodeAttribute("PassiveValueSetter", RFModelNodeNames.S5DECODER_EXTALM)]
        public static void ExternalAlarm_ValueSetter(INode self)
        {
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                self.Cast<IBoolField>().Reset();
            }
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_AUTORSTSTART)]
        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_CALLBK)]
        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_MATCHENCTELETYPEITEM)]
        public static bool AutoResetStart_Editable(INode self)
        {
            // When the Decoder Definition Decoder Type is “STUN”, “Cleardown”,” Silent Interrogate”, “Ack1 Authorization” or “Ack1 Ringing”, the Auto-Reset Start is not editable
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike the Editable rule, this does not reset to default: ACK1 Authorisation forces the
        /// value to true and the other four types force false.
        /// </summary>
        [HostNodeAttribute("PassiveValueSetter", RFModelNodeNames.S5DECODER_AUTORSTSTART)]
        public static void AutoResetStart_ValueSetter(INode self)
        {
            // When the Decoder Definition Decoder Type is “STUN” or “Cleardown” or “Silent Interrogate” or "Ack1 Ringing", the Auto-Reset Start will be reset to false
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                self.Cast<IBoolField>().Value = false;
                // Return here so that the ACK1 Authorisation branch below is only reached for that
                // type.
                return;
            }
            
            if (queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key)
            {
                self.Cast<IBoolField>().Value = true;
            }
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_CALLANSST)]
        public static bool CallAnswerTimer_Editable(INode self)
        {
            // When the Decoder Definition Decoder Type is “STUN”, “Unstun”, “Cleardown”,” Silent Interrogate”, “Ack1 Ringing” or “Ack1 Authorization”, the Call Answer Timer is not editable
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.UNSTUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Call Answer Timer is locked and reset for the same six types, Unstun included, so the
        /// editable state and the stored value stay in step.
        /// </summary>
        [HostNodeAttribute("PassiveValueSetter", RFModelNodeNames.S5DECODER_CALLANSST)]
        public static void CallAnswerTimer_ValueSetter(INode self)
        {
            // When the Decoder Definition Decoder Type is “STUN” or “Cleardown” or “Silent Interrogate” or "Ack1 Ringing" or “ACK1 Authorisation” or “Unstun”, Call Answer Timer will be reset to default value
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.UNSTUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key)
            {
                self.Cast<IBoolField>().Reset();
            }
        }

        [HostNodeAttribute("PassiveValueSetter", RFModelNodeNames.S5DECODER_CALLBK)]
        public static void CallBack_ValueSetter(INode self)
        {
            // When the Decoder Definition Decoder Type is “STUN” or “Cleardown” or “Silent Interrogate”, or ACK1 Authorization or Ack1 Ringing, Call Back will be reset to default value
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.STUN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                self.Cast<IBoolField>().Reset();
            }
        }

        [HostNodeAttribute("PassiveValueSetter", RFModelNodeNames.S5DECODER_AUTOACKITEM)]
        public static void AutoAcknowledge_ValueSetter(INode self)
        {
            // when The Decodor Definition Decoder Type is “ACK1 Authorisation” or “ACK1 Ringing”, the Auto-Acknowledge will be reset to default value
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                self.Cast<IRefField>().Reset();
            }
        }

        /// <summary>
        /// Runs per candidate item before it is offered or set; with Silent Interrogate the "none"
        /// item is refused, so Auto-Acknowledge always names a real item for that type.
        /// </summary>
        [HostNodeAttribute("Valid_PrependValue", RFModelNodeNames.S5DECODER_AUTOACKITEM)]
        public static bool AutoAcknowledge_ValidItem(INode self, string itemValue)
        {
            // when The Decodor Silent Interrogate and Auto-Acknowledge will not be set to none
            string queryChoice = GetDecoderType(self);
            if ((S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key == queryChoice) &&
                (S5DECODER_AUTOACKITEM_Lov.NONE.Key == itemValue))
            {
                self.SendInvalidError(CPSErrorCodes.DecodeTypeSilentIntContraint);
                return false;
            }
            return true;
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_DECSEQ3)]
        public static bool DecoderSequence3_Editable(INode self)
        {
            // When decoderSeqence2 is empty, decodeerSequence3 is not editable.
            IStrField refSeqData = self.GetSiblingNotNull<IStrField>(RFModelNodeNames.S5DECODER_DECSEQ2);
            // IsNullOrWhiteSpace already covers the empty case, so a sequence 2 of only spaces
            // still counts as empty here.
            if (string.IsNullOrEmpty(refSeqData.Value) || string.IsNullOrWhiteSpace(refSeqData.Value))
            {
                return false;
            }
            return true;
        }

        [HostNodeAttribute("PassiveValueSetter", RFModelNodeNames.S5DECODER_DECSEQ3)]
        public static void DecoderSequence3_ValueSetter(INode self)
        {
            // When decoderSeqence2 is empty, reset decodeerSequence3.
            IStrField refSeqData = self.GetSiblingNotNull<IStrField>(RFModelNodeNames.S5DECODER_DECSEQ2);
            // Same emptiness test as DecoderSequence3_Editable, so sequence 3 is cleared whenever
            // it becomes locked.
            if (string.IsNullOrEmpty(refSeqData.Value) || string.IsNullOrWhiteSpace(refSeqData.Value))
            {
                self.Cast<IStrField>().Reset();
            }
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_S1GRPEN)]
        public static bool GroupSequence1_Editable(INode self)
        {
            // When Decoder Type is "Silent Interrogate" or "ACK1 Ringing", the Group Sequence 1 is not editable.
            string queryChoice = GetDecoderType(self);
            if (queryChoice == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key ||
                queryChoice == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }
            return true;
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_S2GRPEN)]
        public static bool GroupSequence2_Editable(INode self)
        {
            // When Decoder Type is not "Silent Interrogate" or "ACK1 Ringing", and the decoder sequence 2 has values, the Group Sequence 2 is editable.
            string seqData = string.Empty;
            seqData = self.GetSiblingNotNull<IStrField>(RFModelNodeNames.S5DECODER_DECSEQ2).Value;
            string queryChoice = GetDecoderType(self);
            // Unlike the sequence 3 editable rule, a whitespace-only sequence 2 counts as having
            // values here.
            if (queryChoice != S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key &&
                queryChoice != S5DECODER_DECTYPE_Lov.ACK1RINGING.Key &&
                !string.IsNullOrEmpty(seqData))
            {
                return true;
            }
            return false;
        }

        [HostNodeAttribute("Editable", RFModelNodeNames.S5DECODER_S3GRPEN)]
        public static bool GroupSequence3_Editable(INode self)
        {
            // When Decoder Type is not "Silent Interrogate" or "ACK1 Ringing", and the decoder sequence 3 has values, the Group Sequence 3 is editable.
            string seqData = string.Empty;
            seqData = self.GetSiblingNotNull<IStrField>(RFModelNodeNames.S5DECODER_DECSEQ3).Value;
            string queryChoice = GetDecoderType(self);
            if (queryChoice != S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key &&
                queryChoice != S5DECODER_DECTYPE_Lov.ACK1RINGING.Key &&
                !string.IsNullOrEmpty(seqData))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every value written to any of the three sequences is stored in the formatted form, cut
        /// to fit the field's MaxLength.
        /// </summary>
        [HostNodeAttribute("ValueConverterToSetValue", RFModelNodeNames.S5DECODER_DECSEQ1)]
        [HostNodeAttribute("ValueConverterToSetValue", RFModelNodeNames.S5DECODER_DECSEQ2)]
        [HostNodeAttribute("ValueConverterToSetValue", RFModelNodeNames.S5DECODER_DECSEQ3)]
        public static string DecoderSequence1_ValueConvertBack(INode self, string value)
        {
            return GetFormatedSequence(self, value);
        }

        /// <summary>
        /// Runs only for sequence 1, which is required; sequences 2 and 3 may be left empty.
        /// </summary>
        [HostNodeAttribute("PreCheck4SetValue", RFModelNodeNames.S5DECODER_DECSEQ1)]
        public static bool DecoderSequence1_PreCheck(INode self, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Warning, CPSErrorCodes.DecodeDefSetEmptySeq1);
                return false;
            }
            // An empty formatted result means the input has no part that can be stored, so the
            // value is refused with a warning instead of saving an empty sequence.
            if (string.IsNullOrEmpty(GetFormatedSequence(self, value)))
            {
                self.PostVolatileMessage(MessageLevel.Warning, CPSErrorCodes.DecodeDefEkitValueConstraint);
                return false;
            }            
            return true;
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            return SequenceDataRelatedUtil.GetFormattedSequence(self.Cast<IStrField>().MaxLength, value);
        }
    }
}
