/*
 * Copies selected configuration sets to the clipboard as an XML document. CanExecute checks a
 * three-entry parameter array: a map from category to its sets, a selection type, and a copy-mode
 * string. From these it decides whether copying is allowed, and in collection mode it also looks
 * at the first category's parent. ExecuteCmd walks the map and builds a "config" root with one
 * element per category, named after the copy mode and filled with each set's copy XML. It then
 * writes the declaration and the document text through the clipboard given at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    internal class CopySetsCommand : CommandBase
    {
        private readonly IClipboard _clipboard;

        public CopySetsCommand() : this(new DefaultClipboard())
        {
        }

        /// <summary>
        /// Lets a caller supply its own IClipboard; the public constructor uses DefaultClipboard.
        /// </summary>
        internal CopySetsCommand(IClipboard clipboard) : base(null, null)
        {
            this._clipboard = clipboard;
        }

        public override bool CanExecute(params object[] paras)
        {
            #region Check the length of paras
            if (paras == null || paras.Length != 3)
            {
                return false;
            }
            #endregion

            // These casts run before the map check, so a wrong type in paras[1] throws instead of
            // returning false.
            SelectedType selectedType = (SelectedType)paras[1];
            string copyMode = paras[2].ToString();

            Dictionary<SetCategory, List<Set>> map = paras[0] as Dictionary<SetCategory, List<Set>>;
            if (map == null)
            {
                return false;
            }

            if (copyMode == "collection")
            {
                // Only the first category in the map decides collection-mode availability; an
                // empty map or a non-collection parent disallows the copy.
                var category = map.FirstOrDefault().Key;
                var collField = category?.Parent as CollectionField;
                if (collField == null)
                {
                    return false;
                }
                var isEmbeddedSetAvailable = CopyPasteUtility.IsEmbeddedSetAvailableForCopyPaste(collField.Label);
                if (!isEmbeddedSetAvailable)
                {
                    /* Subset collections can only be copied as a part of their
                        * parent set. Disallowing copy when the a single subset is
                        * selected but its collection is not.
                        */
                    return false;
                }
            }

            //category --深复制
            if (selectedType == SelectedType.SetCategory)
            {
                return true;                
            }
            
            // A null list for the first entry gives a null count, and null > 0 is false, so
            // copying is refused.
            if (selectedType == SelectedType.Set)   //非category部分，浅复制
            {
                //all set or collection
                return (map.FirstOrDefault().Value?.Count > 0);
            }
            
            if (selectedType == SelectedType.Collection)//set/set&category/compare node，浅复制
            {
                return true;
            }

            // Set fields may be copied only from a non-shareable first category whose name is not
            // on the copy-paste exclusion list.
            if ((selectedType == SelectedType.SetFields) && !map.FirstOrDefault().Key.IsShareable
                && !CopyPasteUtility.IsSetUnavailableForCopyPaste(map.Keys.FirstOrDefault()?.Name))
            {
                //set fields
                return true;
            }

            // Any other selection type disables copying.
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            #region Check the length of paras
            if (paras == null || paras.Length != 3)
            {
                // Malformed parameters give a boxed false, matching the success result type.
                return false;
            }
            #endregion

            if (!(paras[0] is Dictionary<SetCategory, List<Set>> categorySetsMap))
            {
                return false;
            }

            //xmlFrame Generation
            XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XElement xRoot = new XElement("config");

            string copyMode = paras[2].ToString();
            foreach (KeyValuePair<SetCategory, List<Set>> item in categorySetsMap)
            {
                // Excluded categories produce no element at all in the output.
                if (CopyPasteUtility.IsSetUnavailableForCopyPaste(item.Key.Name))
                {
                    continue;
                }

                // When the record set names a weak-type field, every copied set gets a "key"
                // attribute with that field's compare value.
                String weakTypeFieldName = item.Key.RecSet?.WeakTypeFieldName;
                
                // The copy mode string, such as "collection", becomes the element name.
                XElement xcategory = new XElement(
                    paras[2].ToString(), 
                    new XAttribute("name", ConfigEditorUtility.GetSetCategoryNameFromForceLoadTargetSetType(item.Key)));

                IList sets = item.Value;
                // A null set list means the whole category is copied, so all its Children are used
                // instead.
                foreach (Set set in sets ?? item.Key.Children)
                {
                    // Sets that produce no copy XML are skipped.
                    XElement oneSet = set.ToCopy();
                    if (oneSet == null)
                    {
                        continue;
                    }

                    CopyPasteUtility.RemoveElementsUnavailableForCopyPaste(oneSet);
                    xcategory.Add(oneSet);

                    // The attribute is added after the element is attached, which still works
                    // because the element already placed in the category is the same instance
                    // being changed.
                    if (!string.IsNullOrEmpty(weakTypeFieldName))
                    {
                        XAttribute key = new XAttribute(
                            "key",
                            set.Fields[weakTypeFieldName].ValueForCompare);
                        oneSet.Add(key);
                    }
                }

                xRoot.Add(xcategory);
            }

            xDoc.Add(xRoot);

            // XDocument.ToString leaves out the declaration, so it is put in front explicitly,
            // separated by a newline.
            string content = string.Join("\n", new string[] {xDoc.Declaration.ToString(), xDoc.ToString()});
            _clipboard.CopyText(content);
            
            return true;
        }
    }
}
