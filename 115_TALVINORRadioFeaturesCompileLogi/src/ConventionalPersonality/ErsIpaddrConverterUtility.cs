/*
 * Shared octet packing for the ERS IP address converters. One octet of a dotted address is read
 * from a string field of the referenced record. With no record selected, it comes from a
 * concatenated personality field through a pack-only converter.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using SharedUtility;
using System;
using System.Runtime.CompilerServices;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    public static class ErsIpaddrConverterUtility
    {
        public static void Pack(IField dlField, string sourceSet, string virtualIPField,
            string currentIPField, int ipIndex)
        {
            /*Get DMR3System, use ref value 
            to improve performance*/
            IRefField sysRef = dlField.GetSibling<IRefField>(sourceSet);
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                IStrField sysConField = sysConRecord.GetFieldNotNull<IStrField>(virtualIPField);

                string[] ipElements = sysConField.Value.Split('.');

                try
                {
                    dlField.CPValue = Convert.ToInt32(ipElements[ipIndex],System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                catch(Exception ex)
                {
                    // Parse failures and index failures alike are rethrown with the field name,
                    // source field, index and raw value, keeping the original exception as the
                    // inner exception.
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.DBException,
                          FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field ({virtualIPField}, {ipIndex}, '.') value '{sysConField.Value}'."), ex);
                }
            }
            else
            {
                new ErsIpaddressConverter(currentIPField, '.', ipIndex).Pack(dlField);
            }
        }

    }

    class ErsIpaddressConverter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public ErsIpaddressConverter(string field, char separator, int index)
            : base(field, separator, index) { }
    }
}
