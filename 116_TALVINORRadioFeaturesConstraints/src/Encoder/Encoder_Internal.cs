using System;

using System.Globalization;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Encoder
{
    /// <summary>
    /// Encoder rules: each address and status manual dial range has an enable switch, and its min
    /// must not exceed its max.
    /// </summary>
    [ConstraintSettingClassAttribute(ClassName.Encoder, ConstraintLevel.Internal)]
    public static class Encoder_Internal
    {
        #region Address Dial Range 1

        /// <summary>
        /// Encoder_Basic_B001
        /// The Adress Dial Range Minimum is overridable  if the  Adress Dial Range Enable is true
        /// input: Adress Dial Range Enable
        /// output: Adress Dial Range Minimum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MIN)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MAX)]
        public static bool AddressRange1_RC_ADDRESSMANUALDIALRANGE1MIN_Editable(INode self)
        {
            // Min and max of address range 1 are editable only while that range is enabled.
            return (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1EN) as IBoolField).Value;
        }


        /// <summary>
        /// Encoder_Basic_B002
        /// The Adress Dial Range Maximum is valid if the  Adress Dial Range Maximum is over the Minimum
        /// input: Adress Dial Range Maximum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MAX)]
        public static bool AddressRange1_RC_ADDRESSMANUALDIALRANGE1MAX_Valid(INode self)
        {
            // Both ends of the range are numeric strings that are compared as integers.
            string min = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MIN) as IStrField).Value;
            string max = (self as IStrField).Value;
            if (!IsMaxMinMatched(min, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_AddressRange1_Maximum_Less_Than_Minimum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// test minimum value is valid or not
        /// minimum must be less or equal than max
        /// </summary>
        /// <param name="sMin"></param>
        /// <param name="sMax"></param>
        /// <returns>true if minimum is valid</returns>
        private static bool IsMaxMinMatched(string sMin, string sMax)
        {
            // Compares two range ends as integers. Empty or null ends count as 0; for example, min
            // "" and max "5" give 0 <= 5, which passes.
            int iMin = 0;
            int iMax = 0;

            // An empty min is treated as "0", so a blank min never fails against a non-negative
            // max.
            if (String.IsNullOrEmpty(sMin))
            {
                sMin = "0";
            }
            if (String.IsNullOrEmpty(sMax))
            {
                sMax = "0";
            }
            // Parsing uses invariant culture. A non-numeric or out-of-range string makes
            // Int32.Parse throw instead of returning false.
            iMin = Int32.Parse(sMin, NumberFormatInfo.InvariantInfo);
            iMax = Int32.Parse(sMax, NumberFormatInfo.InvariantInfo);
            // Equal ends are valid; only min > max fails. For example, 7 and 7 passes, while 8 and
            // 7 fails.
            if (iMin > iMax)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encoder_Basic_B003
        /// The Adress Dial Range Minimum is valid if the  Adress Dial Range Minimum is not over the Maximum
        /// input: Adress Dial Range Minimum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MIN)]
        public static bool AddressRange1_RC_ADDRESSMANUALDIALRANGE1MIN_Valid(INode self)
        {
            // Same check as the max validator, started from the min field, so whichever end is
            // edited gets checked.
            string max = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MAX) as IStrField).Value;
            if (!IsMaxMinMatched((self as IStrField).Value, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_AddressRange1_Minimum_Over_Maximum);
                return false;
            }
            return true;
        }

        #endregion

        #region Address Dial Range 2

        /// <summary>
        /// Encoder_Basic_B011
        /// The Adress Dial Range Minimum is overridable  if the  Adress Dial Range Enable is true
        /// input: Adress Dial Range Enable
        /// output: Adress Dial Range Minimum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MIN)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MAX)]
        public static bool AddressRange2_RC_ADDRESSMANUALDIALRANGE2MIN_Editable(INode self)
        {
            // Address range 2 is editable only while its enable field is true.
            return (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2EN) as IBoolField).Value;
        }


        /// <summary>
        /// Encoder_Basic_B012
        /// The Adress Dial Range Maximum is valid if the  Adress Dial Range Maximum is over the Minimum
        /// input: Adress Dial Range Maximum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MAX)]
        public static bool AddressRange2_RC_ADDRESSMANUALDIALRANGE2MAX_Valid(INode self)
        {
            // Max check for address range 2; it uses its own error code.
            string min = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MIN) as IStrField).Value;
            string max = (self as IStrField).Value;
            if (!IsMaxMinMatched(min, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_AddressRange2_Maximum_Less_Than_Minimum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The Adress Dial Range Minimum is valid if the  Adress Dial Range Minimum is not over the Maximum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MIN)]
        public static bool AddressRange2_RC_ADDRESSMANUALDIALRANGE2MIN_Valid(INode self)
        {
            // Min check for address range 2, using the same integer comparison.
            string max = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MAX) as IStrField).Value;
            if (!IsMaxMinMatched((self as IStrField).Value, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_AddressRange2_Minimum_Over_Maximum);
                return false;
            }
            return true;
        }
        #endregion

        #region Address Dial Range 3

        /// <summary>
        /// Encoder_Basic_B013
        /// The Adress Dial Range Minimum is overridable  if the  Adress Dial Range Enable is true
        /// input: Adress Dial Range Enable
        /// output: Adress Dial Range Minimum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MIN)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MAX)]
        public static bool AddressRange3_RC_ADDRESSMANUALDIALRANGE3MIN_Editable(INode self)
        {
            // Address range 3 is editable only while its enable field is true.
            return (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3EN) as IBoolField).Value;
        }


        /// <summary>
        /// Encoder_Basic_B014
        /// The Adress Dial Range Maximum is valid if the  Adress Dial Range Maximum is over the Minimum
        /// input: Adress Dial Range Maximum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MAX)]
        public static bool AddressRange3_RC_ADDRESSMANUALDIALRANGE3MAX_Valid(INode self)
        {
            // Max check for address range 3.
            string min = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MIN) as IStrField).Value;
            string max = (self as IStrField).Value;
            if (!IsMaxMinMatched(min, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_AddressRange3_Maximum_Less_Than_Minimum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The Adress Dial Range Minimum is valid if the  Adress Dial Range Minimum is not over the Maximum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MIN)]
        public static bool AddressRange3_RC_ADDRESSMANUALDIALRANGE3MIN_Valid(INode self)
        {
            // Min check for address range 3.
            string max = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MAX) as IStrField).Value;
            if (!IsMaxMinMatched((self as IStrField).Value, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_AddressRange3_Minimum_Over_Maximum);
                return false;
            }
            return true;
        }
        #endregion

        #region Status Dial Range 1

        /// <summary>
        /// Encoder_Basic_B021
        /// The Status Dial Range Minimum is overridable  if the  Status Dial Range Enable is true
        /// input: Status Dial Range Enable
        /// output: Status Dial Range Minimum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE1MIN)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE1MAX)]
        public static bool StatusRange1_RC_STATUSMANUALDIALRANGE1MIN_Editable(INode self)
        {
            // Status range 1 reads its enable field through the STATUSMANDIALRANGE1EN constant.
            return (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANDIALRANGE1EN) as IBoolField).Value;
        }


        /// <summary>
        /// Encoder_Basic_B022
        /// The Status Dial Range Maximum is valid if the  Status Dial Range Maximum is over the Minimum
        /// input: Status Dial Range Maximum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE1MAX)]
        public static bool StatusRange1_RC_STATUSMANUALDIALRANGE1MAX_Valid(INode self)
        {
            // Max check for status range 1; blank ends count as 0.
            string min = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE1MIN) as IStrField).Value;
            string max = (self as IStrField).Value;
            if (!IsMaxMinMatched(min, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_StatusRange1_Maximum_Less_Than_Minimum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encoder_Basic_B023
        /// The Status Dial Range Minimum is valid if the  Status Dial Range Minimum is not over the Maximum
        /// input: Status Dial Range Minimum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE1MIN)]
        public static bool StatusRange1_RC_STATUSMANUALDIALRANGE1MIN_Valid(INode self)
        {
            // Min check for status range 1.
            string max = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE1MAX) as IStrField).Value;
            if (!IsMaxMinMatched((self as IStrField).Value, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_StatusRange1_Minimum_Over_Maximum);
                return false;
            }
            return true;
        }
        #endregion

        #region Status Dial Range 2

        /// <summary>
        /// Encoder_Basic_B031
        /// The Status Dial Range Minimum is overridable  if the  Status Dial Range Enable is true
        /// input: Status Dial Range Enable
        /// output: Status Dial Range Minimum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE2MIN)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE2MAX)]
        public static bool StatusRange2_RC_STATUSMANUALDIALRANGE2MIN_Editable(INode self)
        {
            // Status range 2 is editable only while its enable field is true.
            return (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANDIALRANGE2EN) as IBoolField).Value;
        }


        /// <summary>
        /// Encoder_Basic_B032
        /// The Status Dial Range Maximum is valid if the  Status Dial Range Maximum is over the Minimum
        /// input: Status Dial Range Maximum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE2MAX)]
        public static bool StatusRange2_RC_STATUSMANUALDIALRANGE2MAX_Valid(INode self)
        {
            // Max check for status range 2.
            string min = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE2MIN) as IStrField).Value;
            string max = (self as IStrField).Value;
            if (!IsMaxMinMatched(min, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_StatusRange2_Maximum_Less_Than_Minimum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encoder_Basic_B033
        /// The Status Dial Range Minimum is valid if the  Status Dial Range Minimum is not over the Maximum
        /// input: Status Dial Range Minimum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE2MIN)]
        public static bool StatusRange2_RC_STATUSMANUALDIALRANGE2MIN_Valid(INode self)
        {
            // Min check for status range 2.
            string max = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE2MAX) as IStrField).Value;
            if (!IsMaxMinMatched((self as IStrField).Value, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_StatusRange2_Minimum_Over_Maximum);
                return false;
            }
            return true;
        }
        #endregion

        #region Status Dial Range 3

        /// <summary>
        /// Encoder_Basic_B041
        /// The Status Dial Range Minimum is overridable  if the  Status Dial Range Enable is true
        /// input: Status Dial Range Enable
        /// output: Status Dial Range Minimum
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE3MIN)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE3MAX)]
        public static bool StatusRange3_RC_STATUSMANUALDIALRANGE3MIN_Editable(INode self)
        {
            // Status range 3 is editable only while its enable field is true.
            return (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANDIALRANGE3EN) as IBoolField).Value;
        }


        /// <summary>
        /// Encoder_Basic_B042
        /// The Status Dial Range Maximum is valid if the  Status Dial Range Maximum is over the Minimum
        /// input: Status Dial Range Maximum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE3MAX)]
        public static bool StatusRange3_RC_STATUSMANUALDIALRANGE3MAX_Valid(INode self)
        {
            // Max check for status range 3.
            string min = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE3MIN) as IStrField).Value;
            string max = (self as IStrField).Value;
            if (!IsMaxMinMatched(min, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_StatusRange3_Maximum_Less_Than_Minimum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encoder_Basic_B043
        /// The Status Dial Range Minimum is valid if the  Status Dial Range Minimum is not over the Maximum
        /// input: Status Dial Range Minimum
        /// output: boolean
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE3MIN)]
        public static bool StatusRange3_RC_STATUSMANUALDIALRANGE3MIN_Valid(INode self)
        {
            // Min check for status range 3.
            string max = (self.GetSibling(ConstConstraint.EncoderFieldId_RC_STATUSMANUALDIALRANGE3MAX) as IStrField).Value;
            if (!IsMaxMinMatched((self as IStrField).Value, max))
            {
                self.SendInvalidError(CPSErrorCodes.Encoder_StatusRange3_Minimum_Over_Maximum);
                return false;
            }
            return true;
        }

        #endregion
    }
}
