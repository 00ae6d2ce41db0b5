/*
 * Builds dotted display names for nodes from their chain of parent record sets, and formats
 * key-field values from a record's 1-based position. It also combines a field's non-CPS flags into
 * a single test.
 */
namespace BL.Core.Interface
{
    using System.Globalization;

    /// <summary>
    /// Extensions of BLL interface data types.
    /// </summary>
    public static class ElementDataExtension
    {
        /// <summary>
        /// Examples: a field "Max" in set "Zones" gives "Zones.Max"; a record in embedded set
        /// "Channels" under "Zones" gives "Zones.Channels.Record".
        /// </summary>
        public static string URIName(this INode blNode)
        {
            if (blNode is IField)
            {
                return BuildFieldURIName(blNode as IField);
            }
            else if (blNode is IRecSet)
            {
                return BuildRecSetURIName(blNode as IRecSet);
            }
            else if (blNode is IRecord)
            {
                return BuildRecordURIName(blNode as IRecord);
            }

            // Any node that is not a field, record set or record falls back to its plain Name.
            return blNode.Name;
        }

        private static string BuildRecordURIName(IRecord record)
        {
            // Goes up at most two levels of embedded sets, so the name has between two and four
            // parts.
            IRecSet recSet = record.Parent as IRecSet;

            if (recSet.RecSetType == SetType.EmbededSet)
            {
                if (recSet.RecSet.RecSetType != SetType.EmbededSet)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", recSet.RecSet.Name, recSet.Name, "Record");
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", recSet.RecSet.RecSet.Name, recSet.RecSet.Name, recSet.Name, "Record");
                }
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", recSet.Name, "Record");
            }
        }

        /// <summary>
        /// Gives one to three parts: the set itself plus up to two embedding parents.
        /// </summary>
        private static string BuildRecSetURIName(IRecSet recSet)
        {
            if (recSet.RecSetType == SetType.EmbededSet)
            {
                if (recSet.RecSet.RecSetType != SetType.EmbededSet)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", recSet.RecSet.Name, recSet.Name);
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", recSet.RecSet.RecSet.Name, recSet.RecSet.Name, recSet.Name);
                }
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}", recSet.Name);
            }
        }

        private static string BuildFieldURIName(IField blField)
        {
            // For fields, only one level of embedding is added to the name.
            if (blField.RecSet.RecSetType == SetType.EmbededSet)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", blField.RecSet.RecSet.Name, blField.RecSet.Name, blField.Name);
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", blField.RecSet.Name, blField.Name);
            }
        }

        public static string GetFormattedKeyFieldValue(this IStrField field)
        {
            // Uses the field's Default as a composite format string with the 1-based record
            // number; Default "Channel {0}" with RecNum 2 gives "Channel 3".
            return string.Format(CultureInfo.InvariantCulture, field.Default, ((field.Parent as IRecord).RecNum + 1));
        }

        public static int GetFormattedKeyFieldValue(this IIntegerField field)
        {
            // RecNum is 0-based, so the first record gives 1.
            return (field.Parent as IRecord).RecNum + 1;
        }

        public static bool IsNonCPSFieldForFamilyTieredOut(this IField field)
        {
            // True only when the field is marked non-CPS if tiered out and is also tiered out from
            // its top set.
            return field.IsNonCPSFieldIfTieredOut && field.IsTieredOutFromTopSet;
        }

        public static bool IsNotCPSProgrammableField(this IField field)
        {
            // Not CPS-programmable if it is always non-CPS, or non-CPS because of tiering.
            return field.IsNonCPSField || field.IsNonCPSFieldForFamilyTieredOut();
        }
    }
}
