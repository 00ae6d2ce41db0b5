/*
 * Maps between one delimited string field and several separate fields. The pack-only converter
 * takes one part of a split string into the current field, and the unpack-only converter joins
 * several fields' device values into one string with a separator. T selects the conversion:
 * integer and decimal fields are parsed or printed with invariant culture, and any other field
 * type passes the raw value through. Sources are either siblings of the current field or children
 * of the first record of a named top-level set.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    public abstract class ConcatwithPackonlyconverter<T> : PackOnlyConverter where T : IField
    {
        private readonly string Field;
        private readonly char Separator;
        private readonly int Index;
        /// <summary>
        /// Null unless the four-argument constructor sets it; null means the source is a sibling
        /// field.
        /// </summary>
        private readonly string SetName;
        
        /// <summary>
        /// Pack only concat
        /// </summary>
        /// <param name="field">source name</param>
        /// <param name="separator">split char</param>
        /// <param name="index">split-based index</param>
        protected ConcatwithPackonlyconverter(string field, char separator, int index)
        {
            Field = field;
            Separator = separator;
            Index = index;
        }

        /// <summary>
        /// Pack only concat
        /// </summary>
        /// <param name="field">source name</param>
        /// <param name="separator">split char</param>
        /// <param name="index">split-based index</param>
        /// <param name="setName">source's setname</param>
        protected ConcatwithPackonlyconverter(string field, char separator, int index, string setName)
        {
            Field = field;
            Separator = separator;
            Index = index;
            SetName = setName;
        }

        public override void Pack(IField dlField)
        {
            IStrField srcField;
            if (SetName != null)
            {
                // With a set name, the source is read from the first record of that top-level set,
                // not from the current record.
                var group = dlField.GetFirstRecordOfTopLevel(SetName);  
                srcField = group.GetChildNotNull<IStrField>(Field);
            }
            else
            {
                srcField = dlField.GetSiblingNotNull<IStrField>(Field);
            }

            var intField = base.ConvertTo<T>(dlField);
            // A value without the separator is rejected even when Index is 0, so a single unsplit
            // value never packs.
            if (!srcField.Value.Contains(Separator))
            {
                throw new ArgumentOutOfRangeException("dlField",
                    string.Format(CultureInfo.InvariantCulture,
                        "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, Field, Index,
                        Separator, srcField.Value));
            }

            var vals = srcField.Value.Split(Separator);
            // Index is zero-based into the split parts: "12,7" split on ',' with Index 1 gives
            // "7", while Index 2 has no part and throws.
            if (vals == null || vals.Length <= Index)
            {
                throw new ArgumentOutOfRangeException("dlField",
                    string.Format(CultureInfo.InvariantCulture,
                        "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, Field, Index,
                        Separator, srcField.Value));
            }

            if (typeof(T) == typeof(IIntegerField))
            {
                // For an integer field, "7" becomes 7; a part that is not a number throws from
                // Convert.
                intField.CPValue = Convert.ToInt32(vals[Index], CultureInfo.InvariantCulture.NumberFormat);
            }
            else if (typeof(T) == typeof(IDecimalField))
            {
                intField.CPValue = Convert.ToDecimal(vals[Index], CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                // Any other field type receives the split text unchanged.
                intField.CPValue = vals[Index];
            }
        }
    }

    public abstract class ConcatwithUnpackonlyconverter<T> : UnpackOnlyConverter where T: IField
    {
        private readonly string[] Children;
        private readonly char Separator;
        /// <summary>
        /// When true, Children[0] names a top-level set and the remaining entries are fields of its
        /// first record; when false, every entry is a sibling field name.
        /// </summary>
        private readonly bool ReferSet;

        /// <summary>
        /// Unpack only concat
        /// </summary>
        /// <param name="fields">fields that will merge together</param>
        /// <param name="separator">split char</param>
        protected ConcatwithUnpackonlyconverter(char separator, params string[] fields)
        {
            Separator = separator;
            Children = fields;
            ReferSet = false;
        }

        /// <summary>
        /// Unpack only concat
        /// </summary>
        /// <param name="referSet">if the fields come from other set different than current field set, then set this flag true</param>
        /// <param name="fields">fields that will merge together</param>
        /// <param name="separator">split char</param>
        protected ConcatwithUnpackonlyconverter(char separator, bool referSet, params string[] fields)
        {
            Separator = separator;
            Children = fields;
            ReferSet = referSet;
        }

        public override void UnPack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            var strBuilder = new StringBuilder();
            T child;

            var firstChild = 0;
            // With ReferSet, the set name in Children[0] is skipped, so it is never looked up as a
            // field or written to the output.
            if (ReferSet) { firstChild = 1; }
            for (var i = firstChild; i < Children.Length; i++)
            {
                if (ReferSet)
                {
                    // The set's first record is looked up again for each child.
                    child = (T)dlField.GetFirstRecordOfTopLevel(Children[0]).GetChild(Children[i]);
                    if (child == null)
                    {
                        throw new ArgumentOutOfRangeException("dlField",
                            string.Format(CultureInfo.InvariantCulture, "Unpack Error: Field [{0}] is not contained in set [{1}]: ", dlField.FullName, Children[0]));
                    }
                }
                else
                {
                    child = (T)dlField.GetSibling(Children[i]);
                }
                
                if (typeof(T) == typeof(IIntegerField))
                {
                    var number = Convert.ToInt32(child.CPValue, CultureInfo.InvariantCulture.NumberFormat);
                    strBuilder.Append(number.ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
                else if (typeof(T) == typeof(IDecimalField))
                {
                    var number = Convert.ToDecimal(child.CPValue, CultureInfo.InvariantCulture.NumberFormat);
                    strBuilder.Append(number.ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
                else
                {
                    strBuilder.Append(child.CPValue);
                }

                // The separator goes only between parts: children 1 and 2 with '.' give "1.2" with
                // no trailing separator, and the test still holds when the first entry is skipped.
                if (i < Children.Length - 1)
                {
                    strBuilder.Append(Separator);
                }
            }
            strField.Value = strBuilder.ToString();
        }
    }
}
