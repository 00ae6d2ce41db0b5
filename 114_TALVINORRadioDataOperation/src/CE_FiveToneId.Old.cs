/*
 * Splits a five-tone ID string across eight ordered BL string fields, one character per field, and
 * joins them back. The first field's visibility governs the whole ID in both directions. EM to BL
 * writes up to eight characters and returns every field's name and current value. BL to EM
 * concatenates the eight field values and trims the result.
 */
using System;
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using BL.RadioDataHandler;

namespace TALVINOR.RadioDataOperation
{
    public class CE_FiveToneId : CE_Base
    {
        public CE_FiveToneId(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            if (emValue == null)
            {
                return null;
            }

            // blNodes must hold at least eight IStrField nodes, in character order, at indexes 0
            // to 7.
            string EMValue = (string)emValue;
            int valueLength = EMValue.Length;

            //Check visibility of first field
            IStrField fieldFirst = blNodes[0] as IStrField;
            // An invisible first field, or an empty string, writes nothing and returns null.
            if (!fieldFirst.Visible || valueLength == 0)
            {
                // For a new created Radio, zero length means the FiveToneID field is invisible in PST 
                return null;
            }

            IStrField fieldSecond = blNodes[1] as IStrField;
            IStrField fieldThird = blNodes[2] as IStrField;
            IStrField fieldFourth = blNodes[3] as IStrField;
            IStrField fieldFifth = blNodes[4] as IStrField;
            IStrField fieldSixth = blNodes[5] as IStrField;
            IStrField fieldSeventh = blNodes[6] as IStrField;
            IStrField fieldEighth = blNodes[7] as IStrField;

            // For example, "12345" writes '1' to '5' into the first five fields, while the sixth
            // to eighth fields keep their previous values. Characters past the eighth are not
            // stored.
            fieldFirst.Value = EMValue[0].ToString();

            if (valueLength > 1)
            {
                fieldSecond.Value = EMValue[1].ToString();
            }
            if (valueLength > 2)
            {
                fieldThird.Value = EMValue[2].ToString();
            }
            if (valueLength > 3)
            {
                fieldFourth.Value = EMValue[3].ToString();
            }
            if (valueLength > 4)
            {
                fieldFifth.Value = EMValue[4].ToString();
            }
            if (valueLength > 5)
            {
                fieldSixth.Value = EMValue[5].ToString();
            }
            if (valueLength > 6)
            {
                fieldSeventh.Value = EMValue[6].ToString();
            }
            if (valueLength > 7)
            {
                fieldEighth.Value = EMValue[7].ToString();
            }

            if (blNodes != null)
            {
                // All eight fields are reported, including those not written in this call, so the
                // dictionary shows their current values.
                return new Dictionary<string, object>
                {
                    {fieldFirst.Name, fieldFirst.Value},
                    {fieldSecond.Name, fieldSecond.Value},
                    {fieldThird.Name, fieldThird.Value},
                    {fieldFourth.Name, fieldFourth.Value},
                    {fieldFifth.Name, fieldFifth.Value},
                    {fieldSixth.Name, fieldSixth.Value},
                    {fieldSeventh.Name, fieldSeventh.Value},
                    {fieldEighth.Name, fieldEighth.Value}
                };
            }

            return null;
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            IStrField fieldFirst = blNodes[0] as IStrField;
            if (!fieldFirst.Visible)
            {
                // An invisible first field yields an empty string rather than null.
                return string.Empty;
            }

            // The fields are read in order and the joined text is trimmed. For example, fields
            // "1","2","3" followed by five spaces give "123".
            IStrField fieldSecond = blNodes[1] as IStrField;
            IStrField fieldThird = blNodes[2] as IStrField;
            IStrField fieldFourth = blNodes[3] as IStrField;
            IStrField fieldFifth = blNodes[4] as IStrField;
            IStrField fieldSixth = blNodes[5] as IStrField;
            IStrField fieldSeventh = blNodes[6] as IStrField;
            IStrField fieldEighth = blNodes[7] as IStrField;

            // For compatibility issue of CPS 6.4
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}",
                fieldFirst.Value,
                fieldSecond.Value,
                fieldThird.Value,
                fieldFourth.Value,
                fieldFifth.Value,
                fieldSixth.Value,
                fieldSeventh.Value,
                fieldEighth.Value).Trim();
        }
    }
}
