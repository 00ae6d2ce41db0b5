/*
 * Turns text values shown for config fields into business-layer values, caching lookup tables so
 * repeated conversions skip rebuilding them. ConvertToBLLValue picks a path by field kind: bool
 * fields map YES or NO to true or false, list fields map a resource string back to its choice
 * name, ref fields map a name to a stored value or set ID, and any other field returns the text
 * unchanged. Both caches live across calls until Dispose clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class FieldConverterCache : IDisposable
    {
        /// <summary>
        /// Keys are "&lt;ref field name&gt;_&lt;item name or preload value&gt;"; values are the
        /// node's field value, an item's BLStrValue or a set ID string. Nothing is removed before
        /// Dispose.
        /// </summary>
        private readonly Dictionary<string, object> refFieldCacheDictionary = new Dictionary<string, object>();
        /// <summary>
        /// Per list-field name, maps each choice's resource string to the choice name.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> normalListFieldCacheDictionary = new Dictionary<string, Dictionary<string, string>>();

        public FieldConverterCache()
        {

        }

        public object ConvertToBLLValue(FieldBase field, string value)
        {
            // Checks run in this order, so a field matching an earlier type never reaches a later
            // branch.
            if (field is BoolField)
            {
                return ToBLLValue(value);
            }
            NormalRefField refField = field as NormalRefField;
            if (refField != null)
            {
                return ToBLLValue(refField, value);
            }
            NormalListField normalListField = field as NormalListField;
            if (normalListField != null)
            {
                return ToBLLValue((BL.Core.Interface.IListField)normalListField.Node, value);
            }
            return value;
        }

        private object ToBLLValue(string value)
        {
            // Case-insensitive: "yes" gives true, "No" gives false, "maybe" comes back as the same
            // string. A null value throws here.
            if (value.ToUpperInvariant() == "YES")
            {
                return true;
            }
            if (value.ToUpperInvariant() == "NO")
            {
                return false;
            }
            return value;
        }

        private object ToBLLValue(BL.Core.Interface.IListField listField, string value)
        {
            // The map is built once per field name and never rebuilt, so it reflects AllChoices as
            // they were on first use.
            if (!normalListFieldCacheDictionary.ContainsKey(listField.Name))
            {
                Dictionary<string, string> resourceMap = new Dictionary<string, string>();
                ToolsUtility.ForEach(listField.AllChoices, f =>
                {
                    string resourceString = PacResourceFactory.Instance().GetStringByResourceID(f.Name, null);
                    // Choices with no resource string are skipped; if two choices share one, the
                    // first keeps it.
                    if (resourceString != null && !resourceMap.ContainsKey(resourceString))
                    {
                        resourceMap.Add(resourceString, f.Name);
                    }
                });
                normalListFieldCacheDictionary.Add(listField.Name, resourceMap);
            }
            Dictionary<string, string> changeValue = normalListFieldCacheDictionary[listField.Name];
            // A known string still yields null unless its choice is in ValidChoices now, so
            // validity is checked on every call even though the map is cached.
            if (changeValue.ContainsKey(value)
                && listField.ValidChoices.Contains(changeValue[value]))
            {
                return changeValue[value];
            }
            return null;
        }

        private object ToBLLValue(NormalRefField refField, string value)
        {
            string refFieldCacheDictionaryKey = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", refField.Name, value);
            // For field "A" and value "X" the key is "A_X". A miss reruns both loops below, which
            // only add missing keys, so values stored earlier are kept.
            if (!refFieldCacheDictionary.ContainsKey(refFieldCacheDictionaryKey))
            {
                ToolsUtility.ForEach(refField.Items, i =>
                {
                    if (i.IsVisible)
                    {
                        string name = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", refField.Name, i.Name);
                        if (!refFieldCacheDictionary.ContainsKey(name))
                        {
                            // The selected item stores the node's current field value rather than
                            // its BLStrValue.
                            if (refField.Items.IndexOf(i) == refField.SelectedIndex)
                            {
                                refFieldCacheDictionary.Add(name, ((BL.Core.Interface.IField)refField.Node).GetFieldValue());
                            }
                            else
                            {
                                refFieldCacheDictionary.Add(name, i.BLStrValue);
                            }
                        }
                    }
                });
                SelectSetContext context = ConfigEditorServiceFactory.Instance.GetSelectSetContext(refField);
                ToolsUtility.ForEach(context.RefField.ReferSetCategorysPreloadFieldNames, rf =>
                {
                    ToolsUtility.ForEach(context.Sets, s =>
                    {
                        if (s.IsVisible && s.SetType == rf.Key.SetType)
                        {
                            // Only the first entry of rf.Value names the preload field; the key
                            // uses that field's value and the entry holds the set ID.
                            string name = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", refField.Name, s.PreloadFields[rf.Value[0].FieldName].ToString());
                            if (!refFieldCacheDictionary.ContainsKey(name))
                            {
                                refFieldCacheDictionary.Add(name, s.ID.ToString());
                            }
                        }
                    });
                });
            }
            // Still absent after filling means the value is unknown, so null is returned and the
            // next call with it fills again.
            if (refFieldCacheDictionary.ContainsKey(refFieldCacheDictionaryKey))
            {
                return refFieldCacheDictionary[refFieldCacheDictionaryKey];
            }
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only empties the two dictionaries; nothing else is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                refFieldCacheDictionary.Clear();
                normalListFieldCacheDictionary.Clear();
            }
        }
    }
}
