using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The list of sets for which an Element with a set name should not be copied or pasted.
    /// </summary>
    public static class CopyPasteUtility
    {

        /// <summary>
        /// The dictionary that contains the name of the sets(Key) which must be matched with the column name(Value) to determine if the set is unique
        /// </summary>
        static readonly Dictionary<string, string> SetsKeyColumnsDictionary = new Dictionary<string, string>
              {
                /* Local Pool Radio Manager Sets */
                {"OneTouchAccessItems","OTC_HEADER"},
                {"TelemetryListItems","TEL_HEADER"},
                {"MDCStatusListItems","POSITION"},
                {"MDCMessageListItems","POSITION"},
                {"IDDisplayTable","Prefix_A23035"},
                {"ConventionalOneTouch","CnvPerOneTouchButton_A19765"},
                { "ContactDataOrder", "UclWideGen_ContactDataOrder_A00005"},
                {"PCRLanguageList","LanguageID" },
                {"JobTicketsOptionsListItems","JTTOLDLL_OPTIONNAME" },
                {"JobTicketsTemplatesListItems","JTTDLL_ITEMNAME"},
                {"CapacityPlusSiteListItems","LCPSTLST_SITEALIAS"},
            };

        /// <summary>
        /// This set contains names of sets that are unavailable for Copy/Paste operations
        /// </summary>
        static readonly List<string> SetsUnavailableForCopyPaste = new List<string>
        {
            "Security",
            "WelcomeBitmap"
        };

        /// <summary>
        /// This set contains the names of sets which are considered Embedded (Element), but are available for Copy/Paste
        /// We should not copy them or paste because they are not collections. 
        /// But the user should be allowed to do this because of the way the V3XConfig.xml document is structured
        /// </summary>
        static readonly List<string> EmbeddedSetsAvailableForCopyPaste = new List<string>
        {
            "ZoneItems",
            "JobTicketsOptionsListItems",
            "JobTicketsTemplatesListItems",
            "DMR3ChannelPlanList",
            "DMR3Sites",
            "DMR3StatusMessageListItems",
            "CapacityPlusSiteListItems"
        };

        /// <summary>
        /// This set contains the names of elements that due to historical irregularities in the structure of the V3XConfig.xml file
        /// should be removed from a config before it is saved in the clipboard.
        /// It is both required for backward and for forward compatibility.
        /// </summary>
        static readonly ReadOnlyCollection<string> ElementsUnavailableForCopyPaste = new ReadOnlyCollection<string>(
            new List<string>
        {
            "VoiceCommandTTSDataList"
        });

        /// <summary>
        /// Returns True if should not be copied, false otherwise
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsSetUnavailableForCopyPaste(string name)
        {
            // A null or empty name counts as unavailable, so a set without a name is never offered
            // for copy or paste.
            return string.IsNullOrEmpty(name) || SetsUnavailableForCopyPaste.Contains(name);
        }


        /// <summary>
        /// Returns True if set is considered Embedded (Element) but should be copied
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsEmbeddedSetAvailableForCopyPaste(string name)
        {
            // A null or empty name returns false. The lookup is exact and case-sensitive.
            return !string.IsNullOrEmpty(name) && EmbeddedSetsAvailableForCopyPaste.Contains(name);
        }

        /// <summary>
        /// Edits parent in place, and parent must not be null. For each listed name, only the first
        /// direct child carrying that "name" attribute is removed; later duplicates and deeper
        /// descendants stay.
        /// </summary>
        public static void RemoveElementsUnavailableForCopyPaste(XElement parent)
        {
            foreach (string name in ElementsUnavailableForCopyPaste)
            {
                XElement elementByName = GetElementByName(parent, name);
                if (elementByName != null)
                {
                    elementByName.Remove();
                }
            }
        }

        /// <summary>
        /// Returns xml element by its name
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        static XElement GetElementByName(XElement parent, string name)
        {
            // Only direct children are searched. A child with no "name" attribute yields null and
            // never matches a non-null name.
            return parent.Elements().FirstOrDefault(e => e.Attribute("name")?.Value == name);
        }

        /// <summary>
        /// Returns true if it is possible to identify the Set using its Key Column
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static bool IsIdentifiedByColumn(Set row)
        {
            // row must not be null, and its SetType must not be null either, because a Dictionary
            // key lookup with null throws.
            return IsSetIdentifiedByColumn(row.SetType);
        }

        static bool IsSetIdentifiedByColumn(string setType)
        {
            return SetsKeyColumnsDictionary.ContainsKey(setType);
        }

        /// <summary>
        /// If alias is not the same as name we should use an alias to identify the Set
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public static bool IsIdentifiedByAlias(Set set)
        {
            // The comparison is ordinal. A null alias with a non-null name counts as identified by
            // alias, and two nulls do not.
            return !string.Equals(set.Alias, set.Name);
        }

        /// <summary>
        /// In the XML representation answers the question if the Set with this alias exists
        /// By default we identify Sets with only one field, not an Embedded (Element) and not a Collection
        /// If we can use the Enum Field as a keyField, we can identify the Element
        /// Overwise we are using one of these 'workarounds' to identify the Set
        /// </summary>
        /// <param name="set"></param>
        /// <param name="parent"></param>
        /// <param name="setCategory"></param>
        /// <param name="isSubSet">True if the Set is Element or Collection</param>
        /// <returns></returns>
        public static XElement GetMatchXElement(Set set, XElement parent, SetCategory setCategory, bool isSubSet)
        {
            // Embedded sets from the copyable list always take the sub-set path, whatever the
            // caller passed for isSubSet.
            if (EmbeddedSetsAvailableForCopyPaste.Contains(setCategory.Name))
            {
                isSubSet = true;
            }

            Func<XElement, bool> predicate;
            // For top-level sets, a child matches on the "name" attribute against SetType, and
            // also on "alias" when the alias differs from the name.
            if (!isSubSet)
            {
                if (IsIdentifiedByAlias(set))
                {
                    predicate = xEl => string.Equals(xEl.Attribute("name")?.Value, set.SetType)
                                       && string.Equals(xEl.Attribute("alias")?.Value, set.Alias);
                }
                else
                {
                    predicate = xEl => string.Equals(xEl.Attribute("name")?.Value, set.SetType);
                }
            }
            else if (IsIdentifiedByColumn(set))
            {
                // The dictionary indexer cannot miss here, because IsIdentifiedByColumn has just
                // confirmed the key.
                var setKeyColumn = SetsKeyColumnsDictionary[set.SetType];
                // In case Set has a Key Column
                predicate = xEl => string.Equals(set.Fields.FirstOrDefault(field => string.Equals(field.Name, setKeyColumn))?.ValueForCompare, (
                    xEl.Elements().FirstOrDefault(field => string.Equals(field.Attribute("name")?.Value, setKeyColumn))?.Value));

            }
            else
            {
                // When the weak-type field name is null, "" is used so the Fields indexer is never
                // given null.
                var key = setCategory.RecSet.WeakTypeFieldName ?? ""; // EnumField
                var keyField = set.Fields[key];
                string setKeyFieldVal = null;
                // The order of checks matters: a field that is both IListField and ListField takes
                // the IListField branch.
                if (keyField is IListField)
                {
                    setKeyFieldVal = (keyField as IListField).Value;
                }
                else if (keyField is ListField)
                {
                    var listFld = keyField as ListField;
                    // A SelectedIndex of -1, meaning nothing is selected, leaves the value null.
                    // string.Equals(null, null) is true, so it then matches only elements that
                    // have no "key" attribute.
                    if (listFld.SelectedIndex >= 0)
                    {
                        setKeyFieldVal = listFld.Items[listFld.SelectedIndex].BLStrValue;
                    }
                }
                else if (!(keyField is NullField))
                {
                    setKeyFieldVal = keyField.ToString();
                }

                if (IsIdentifiedByAlias(set))
                {
                    // Name, key and alias must all match; a failure at any step returns false.
                    predicate = xEl =>
                    {
                        if (string.Equals(xEl.Attribute("name")?.Value, set.SetType))
                        {
                            if (string.Equals(xEl.Attribute("key")?.Value, setKeyFieldVal))
                            {
                                return string.Equals(xEl.Attribute("alias")?.Value, set.Alias);
                            }
                        }
                        return false;
                    };

                }
                else
                {
                    predicate = xEl =>
                    {
                        if (string.Equals(xEl.Attribute("name")?.Value, set.SetType))
                        {
                            if (string.Equals(xEl.Attribute("key")?.Value, setKeyFieldVal))
                            {
                                // Position is compared as text with the "index" attribute. For
                                // example, Position 3 matches index="3" but not index="03".
                                return string.Equals(xEl.Attribute("index")?.Value, set.Position.ToString());
                            }

                        }
                        return false;
                    };
                }
            }


            // Returns the first matching direct child, or null when none matches. Later duplicates
            // are ignored.
            return parent.Elements().FirstOrDefault(predicate);
        }

        /// <summary>
        /// Returns the value that matches the set name, alias etc
        /// </summary>
        /// <param name="setXElement"></param>
        /// <returns></returns>
        public static string GetSetMatchingAttribute(XElement setXElement)
        {
            // A null element, or one with no "name" attribute, returns null, which is distinct
            // from the "" returned when there is no alias.
            string setName = setXElement?.Attribute("name")?.Value;
            if (setName == null)
                return null;
            if (IsSetIdentifiedByColumn(setName))
            {
                var setKeyColumn = SetsKeyColumnsDictionary[setName];
                // Only children named "field" are considered. A missing key column yields null.
                var setKeyColumnVal = setXElement.Elements("field").FirstOrDefault(f => f.Attribute("name")?.Value == setKeyColumn)?.Value;
                return setKeyColumnVal;

            }

            string aliasVal = setXElement.Attribute("alias")?.Value;
            // This overload returns the alias even when it equals the name. The Set overload
            // returns "" in that case.
            return aliasVal ?? "";

        }

        /// <summary>
        /// Returns the value that matches the XElement name, alias etc
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public static string GetSetMatchingAttribute(Set set)
        {
            // The same set types use a key column here as in the XElement overload, so the two
            // results can be compared.
            if (IsIdentifiedByColumn(set))
            {
                var setKeyColumn = SetsKeyColumnsDictionary[set.SetType];
                string fieldVal = set.Fields.FirstOrDefault(f => f.Name == setKeyColumn)?.ValueForCompare;
                return fieldVal;
            }

            // The comparison is ordinal. A distinct alias identifies the set; otherwise "" is
            // returned.
            if (!string.Equals(set.Alias, set.Name))
            {
                //We should search by alias
                return set.Alias;
            }

            return "";

        }

        #region Copy/Paste logic
        /// <summary>
        /// Gets the root first element name.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>Name of the root first element or empty string if is not set</returns>
        public static string GetRootFirstElementName(XDocument doc)
        {
            var root = doc.Root;
            // Only a missing root yields null. A root with no child elements makes First() throw
            // InvalidOperationException.
            var rootFirst = root?.Elements().First();
            return GetElementName(rootFirst);
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <returns>Name of the element or empty string if is not set</returns>
        public static string GetElementName(XElement xElement)
        {
            // Returns null, not an empty string, when the element or its "name" attribute is
            // missing.
            var nameAttr = xElement?.Attribute("name");
            return nameAttr?.Value;
        }

        /// <summary>
        /// Validates the single category.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="selection">The selection.</param>
        /// <returns>True if the current category is a single category on clopboard and is currently selected.</returns>
        public static bool ValidateSingleCategoryOnSingleCategory(XDocument doc, IDictionary<SetCategory, List<Set>> selection)
        {
            // selection must hold at least one entry, and only its first entry is compared. A root
            // with no children throws in First().
            var root = doc.Root;
            var rootFirst = root?.Elements().First();
            return (rootFirst?.Attribute("name")?.Value == selection.First().Key.Name) &&
                   (!IsSetUnavailableForCopyPaste(selection.First().Key.Name));
        }

        /// <summary>
        /// Validates the configuration.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>True if the document is a valid configuration.</returns>
        public static bool ValidateConfiguration(XDocument doc)
        {
            var root = doc.Root;
            // This needs at least two "category" children, so a single category is not accepted as
            // a configuration here. Every child, of any element name, must then pass
            // ValidateCategoryXml.
            if (root != null && root.Elements("category").Count() > 1)
            {
                return root.Elements().All(ValidateCategoryXml);
            }
            return false;
        }

        /// <summary>
        /// Validates the single collection from a single category.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="selection">The selection.</param>
        /// <returns>True if the verified document is a collection that corresponds to the single selected category</returns>
        public static bool ValidateSingleCollectionFromSingleCategory(XDocument doc, IDictionary<SetCategory, List<Set>> selection)
        {
            // The clipboard must start with one of the embedded sets that may be copied.
            var collectionName = GetRootFirstElementName(doc);

            if (string.IsNullOrEmpty(collectionName))
            {
                return false;
            }

            if (!IsEmbeddedSetAvailableForCopyPaste(collectionName))
            {
                return false;
            }

            // Only the first selected category is checked. The result is true as soon as any of
            // its sets has a field named after the collection.
            var selectedSetsInAutomation = selection.First().Value;

            if (selectedSetsInAutomation == null)
            {
                return false;
            }

            foreach (var setInAutomation in selectedSetsInAutomation)
            {
                if (setInAutomation.Fields.ContainsFieldName(collectionName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the value of the "alias" attribute or empty string if the element has no such attribute
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public static string GetIdentifierValueFromXElement(XElement xElement)
        {
            // Returns an empty string rather than null when the element or its alias is missing.
            string identifier = xElement?.Attribute("alias")?.Value;
            return identifier ?? string.Empty;
        }
        #region Validation methods

        /// <summary>
        /// Validates the field XML.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>True if the element is a valid field</returns>
        static bool ValidateFieldXml(XElement field)
        {
            // The name is compared as an XName without a namespace, so a namespaced "field"
            // element fails.
            if (field == null || field.Name != "field")
            {
                return false;
            }

            if (field.Attribute("name") == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the multifield XML.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>True if the element is a valid multifield</returns>
        static bool ValidateMultiFieldXml(XElement field)
        {
            if (field == null || field.Name != "multifield")
            {
                return false;
            }

            if (field.Attribute("name") == null)
            {
                return false;
            }

            // A multifield may contain only "value" children. One with no children is valid.
            foreach (var element in field.Elements())
            {
                if (element == null || element.Name != "value")
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the collection XML.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>True if the element is a valid collection</returns>
        public static bool ValidateCollectionXml(XElement collection)
        {
            if (collection == null || collection.Name != "collection")
            {
                return false;
            }

            if (collection.Attribute("name") == null)
            {
                return false;
            }

            // Collections and sets validate each other recursively, so nesting of any depth is
            // checked. An empty collection is valid.
            foreach (var element in collection.Elements())
            {
                if (!ValidateSetXml(element))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the set XML.
        /// </summary>
        /// <param name="set">The set.</param>
        /// <returns>True if the element is a valid set</returns>
        static bool ValidateSetXml(XElement set)
        {
            if (set == null || set.Name != "set")
            {
                return false;
            }

            if (set.Attribute("name") == null)
            {
                return false;
            }

            foreach (var element in set.Elements())
            {
                // Each child of a set must be a field, a collection or a multifield.
                if (!ValidateFieldXml(element) && !ValidateCollectionXml(element) && !ValidateMultiFieldXml(element))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the category XML.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns>True if the element is a valid category</returns>
        public static bool ValidateCategoryXml(XElement category)
        {
            if (category == null || category.Name != "category")
            {
                return false;
            }

            if (category.Attribute("name") == null)
            {
                return false;
            }

            // A category with no sets is valid.
            foreach (var element in category.Elements())
            {
                if (!ValidateSetXml(element))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Detects the XML content.
        /// Different methods were used to determine the type of content for the xml file from the clipboard.
        /// Generic methods are used to validate the content because the clipboard entries can be modified (copied) in a text editor.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>the type of xml content</returns>
        public static XmlContentType DetectXmlContent(XDocument doc)
        {
            var root = doc.Root;
            // Only a root named "config" is accepted. IsEmpty is true only for a self-closing
            // root.
            if (root == null || root.Name != "config" || root.IsEmpty)
            {
                return XmlContentType.None;
            }

            // With exactly one child, the category check runs before the collection check.
            if (root.Elements().Count() == 1)
            {
                if (ValidateCategoryXml(root.Elements().First()))
                {
                    return XmlContentType.SingleCategory;
                }

                if (ValidateCollectionXml(root.Elements().First()))
                {
                    return XmlContentType.SingleCollection;
                }
            }
            else
            {
                // With several children, a single invalid category rejects the whole document.
                foreach (var category in root.Elements())
                {
                    if (!ValidateCategoryXml(category))
                    {
                        return XmlContentType.None;
                    }
                }

                return XmlContentType.Configuration;
            }

            return XmlContentType.None;
        }

        /// <summary>
        /// Detects the selected items type.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns></returns>
        public static SelectedType DetectSelectedItemsType(IDictionary<SetCategory, List<Set>> selection)
        {
            // Examples: no entries gives None. One non-root category with a null or empty list
            // gives SingleCategory, with 1 set SingleSet, and with 2 sets MultipleSets. Two
            // categories give MultipleCategories whatever their set counts.
            switch (selection.Count)
            {
                case 0:
                    return SelectedType.None;
                case 1:
                {
                    // Selecting the root category means the whole configuration, whatever sets are
                    // listed under it.
                    if (selection.Single().Key.IsRoot)
                    {
                        return SelectedType.Configuration;
                    }

                    List<Set> sets = selection.Single().Value;

                    if ((sets == null) || !sets.Any())
                    {
                        return SelectedType.SingleCategory;
                    }

                    if (sets.Count == 1)
                    {
                        return SelectedType.SingleSet;
                    }

                    return SelectedType.MultipleSets;
                }
                default:
                    return SelectedType.MultipleCategories;
            }
        }
        #endregion Copy Paste
    }
}
