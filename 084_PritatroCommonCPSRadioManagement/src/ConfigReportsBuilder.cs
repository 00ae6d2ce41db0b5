/*
 * Builds an XML report document from a radio and its configuration: a root "configuration" element
 * holding RADIO_INFO, then DEALER_INFO, then one element for each visible top-level set category.
 * NavigateSetCategory and NavigateSet call each other recursively. A category becomes an element
 * named by its upper-cased name, holding SET elements. A collection field with its own category
 * nests another category element inside the set. CreateElement stamps each field element with
 * Visible and Editable attributes, plus BLValue and Ref attributes taken from the field's
 * underlying node. The forceEditable flag is passed down the recursion unchanged.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.Global;
using BL.Core.Interface;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal static class ConfigReportsBuilder
    {
        #region construct
        /// <summary>
        /// Build Report DOM
        /// </summary>
        /// <returns></returns>
        public static XmlDocument BuildReportDocument(KeyValuePair<Radio, Configuration> radioDetails)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml with the declaration gives an empty "configuration" element that serves as
            // the document element all sections are appended to.
            doc.LoadXml("<?xml version='1.0' ?><configuration></configuration>");
            XmlNode root = doc.DocumentElement;

            //Radio infomation
            XmlElement radioInfo = PopulateRadioInformation(doc, radioDetails.Key);
            // Children are appended in report order: radio information, then dealer information,
            // then the configuration categories.
            root.AppendChild(radioInfo);

            //Dealer information
            XmlElement dealerInfo = PopulateDealerInformation(doc);
            root.AppendChild(dealerInfo);

            //export
            foreach (SetCategory setCategory in radioDetails.Value.TopSetCategories)
            {
                XmlElement elem;
                // Invisible categories return false and leave no element in the report.
                if (NavigateSetCategory(doc, setCategory, out elem))
                {
                    root.AppendChild(elem);
                }
            }

            return doc;
        }

        private static XmlElement PopulateRadioInformation(XmlDocument doc, Radio radio)
        {
            // The radio-info set is navigated with forceEditable true, so each of its field
            // elements reports Editable="True" whatever the field's own setting.
            Set radioInfoSet = ConfigEditorServiceFactory.Instance.BuildRadioInfoSet(radio);

            XmlElement radioInfo = doc.CreateElement("RADIO_INFO");
            XmlElement elem;
            if (NavigateSet(doc, radioInfoSet, out elem, true))
            {
                radioInfo.AppendChild(elem);
            }

            // With no product family, RADIO_INFO holds only what the radio-info set produced.
            if (radio.ProductFamily != null)
            {
                ProductFamily productFamily = (ProductFamily)radio.ProductFamily.Value;
                // These families get a RadioType element carrying the family as an attribute and
                // the APX radio type as text; the null node means no BLValue or Ref attribute is
                // added.
                if (productFamily.ApxOrAmp())
                {
                    APXRadio apxRadio = radio as APXRadio;
                    XmlElement radioModel = CreateElement(doc, "RadioType", true, false, null);
                    radioModel.SetAttribute("ProductFamily", productFamily.ToString());
                    radioModel.InnerText = apxRadio.APXRadioType.ToString();
                    radioInfo.AppendChild(radioModel);
                }
                else
                {
                    // Only the listed family values are handled as matrix radios; any other value
                    // throws NotSupportedException, so a new family needs its own case here.
                    switch (productFamily)
                    {
                        case (ProductFamily)2:
                        case (ProductFamily)4:
                        case (ProductFamily)8:
                        case (ProductFamily)16:
                        case (ProductFamily)32:
                        case (ProductFamily)128:
                        case (ProductFamily)8192:
                            MatrixRadio matrixRadio = radio as MatrixRadio;

                            // The "//" path returns the first FD_RADTYPE found anywhere in the
                            // tree that contains radioInfo, which at this point includes the SET
                            // element appended above.
                            XmlNode radiotypeNode = radioInfo.SelectSingleNode("//FD_RADTYPE");
                            AddAttribute(radiotypeNode, "ProductFamily", productFamily.ToString());
                            AddAttribute(radiotypeNode, "IsDisplay", matrixRadio.IsDisplay.ToString());

                            // Family value 8 gets the radio-type attributes but no CFS_FEATURES
                            // element.
                            if (productFamily != (ProductFamily)8)
                            {
                                //output in term of strings. Database contains strings anyway
                                XmlElement featureElem = doc.CreateElement("CFS_FEATURES");
                                foreach (RadioFeature cps in matrixRadio.RadioFeatures)
                                {
                                    // Each feature becomes an element named after its
                                    // PCR_CFSFeatureCode enum name, marked visible and editable,
                                    // with the status text produced by the license service.
                                    XmlElement featureItemElem = CreateElement(doc, ((PCR_CFSFeatureCode)cps.FeatureName).ToString(), true, true, null);
                                    featureItemElem.InnerText = ServiceContainer.Instance.RadioLicenseService.ParseFeatureStatus((FeatureStatus)cps.CurrentStatus);

                                    featureElem.AppendChild(featureItemElem);
                                }

                                radioInfo.AppendChild(featureElem);
                            }
                            break;
                        default:
                            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "ProductFamily not defined {0}", productFamily));
                    }
                }
            }

            return radioInfo;
        }

        private static XmlElement PopulateDealerInformation(XmlDocument doc)
        {
            // The three dealer blocks come straight from user settings and are marked not visible
            // and not editable, which is unlike field elements.
            XmlElement dealerInfo = doc.CreateElement("DEALER_INFO");

            XmlElement dealerInfoLeft = CreateElement(doc, "LEFT", false, false, null);
            dealerInfoLeft.InnerText = UserConfig.Settings.DealerInfoLeft;
            dealerInfo.AppendChild(dealerInfoLeft);

            XmlElement dealerInfoMiddle = CreateElement(doc, "MIDDLE", false, false, null);
            dealerInfoMiddle.InnerText = UserConfig.Settings.DealerInfoMiddle;
            dealerInfo.AppendChild(dealerInfoMiddle);

            XmlElement dealerInfoRight = CreateElement(doc, "RIGHT", false, false, null);
            dealerInfoRight.InnerText = UserConfig.Settings.DealerInfoRight;
            dealerInfo.AppendChild(dealerInfoRight);

            return dealerInfo;
        }
        #endregion

        private static void AddAttribute(XmlNode node, string name, string value)
        {
            // The attribute is created through the node's own document because XML attributes can
            // only be attached to nodes of the document that created them; appending an attribute
            // whose name already exists replaces the old one.
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        /// <summary>
        /// forceEditable defaults to false, so top-level categories from BuildReportDocument keep
        /// each field's own editability.
        /// </summary>
        private static bool NavigateSetCategory(XmlDocument doc, SetCategory setCategory, out XmlElement setCategoryElem, bool forceEditable = false)
        {
            setCategoryElem = null;
            if (!setCategory.Visible)
                return false;

            // The element name is the category name upper-cased with the invariant culture, so the
            // category name must also be a valid XML name.
            setCategoryElem = doc.CreateElement(setCategory.Name.ToUpperInvariant());

            foreach (Set set in setCategory.Sets)
            {
                XmlElement setElem;
                if (NavigateSet(doc, set, out setElem, forceEditable))
                {
                    setCategoryElem.AppendChild(setElem);
                }
            }

            // A visible category returns true even when none of its sets is visible, which yields
            // an empty element.
            return true;
        }

        private static bool NavigateSet(XmlDocument doc, Set set, out XmlElement setElem, bool forceEditable = false)
        {
            setElem = null;
            if (!set.IsVisible)
                return false;

            // Every visible set becomes a SET element with a Name attribute, and each of its
            // fields becomes a child element named after the field.
            setElem = doc.CreateElement("SET");
            setElem.SetAttribute("Name", set.Name);

            foreach (FieldBase field in set.Fields)
            {
                XmlElement fieldElement = null;

                // A collection field with a nested category is rendered recursively as a category
                // element instead of a value. If that category is invisible, fieldElement stays
                // null and the field falls through to the ordinary path below.
                if (field is CollectionField)
                {
                    CollectionField collectionField = field as CollectionField;
                    if (collectionField.SetCategory != null)
                    {
                        NavigateSetCategory(doc, collectionField.SetCategory, out fieldElement, forceEditable);
                    }
                }

                if (fieldElement == null)
                {
                    FieldBase config = field;
                    // Fields that are not applicable are skipped entirely, including those whose
                    // nested category was invisible.
                    if (!config.IsApplicable)
                        continue;

                    // forceEditable overrides the field's own IsEditable, but visibility always
                    // comes from the field.
                    fieldElement = CreateElement(doc, config.Name, config.IsVisible, forceEditable || config.IsEditable, config.Node);
                    if (field is IMultiSelectionListEdit)
                    {
                        XmlElement fieldListItem = null;

                        IMultiSelectionListEdit listField = field as IMultiSelectionListEdit;
                        // Only selected items are written, one ListItem each with the item name as
                        // text. For reference nodes, the BLValue attribute is overwritten with
                        // that name.
                        foreach (ListFieldItem listItem in ((IMultiSelectionList)listField).SelectedItems)
                        {
                            fieldListItem = CreateElement(doc, "ListItem", listItem.IsVisible, true, listItem.Node);
                            if (listItem.Node is IRefField) fieldListItem.Attributes["BLValue"].Value = listItem.Name;
                            fieldListItem.InnerText = listItem.Name;
                            fieldElement.AppendChild(fieldListItem);
                        }
                    }
                    else if (field is IStringEdit)
                    {
                        IStringEdit strValueField = field as IStringEdit;
                        //Don't make all fields downcase
                        fieldElement.InnerText = strValueField.Text;
                    }
                    else
                    {
                        // Fields that are neither lists nor strings are written using their
                        // ToString value.
                        fieldElement.InnerText = config.ToString();
                    }
                }

                if (fieldElement != null)
                {
                    setElem.AppendChild(fieldElement);
                }
            }

            return true;
        }

        private static XmlElement CreateElement(XmlDocument doc, string name, bool visible, bool editable, INode node)
        {
            XmlElement elem = doc.CreateElement(name);
            // bool.ToString writes "True" or "False", so readers of the report compare against
            // those capitalised forms.
            elem.SetAttribute("Visible", visible.ToString());
            elem.SetAttribute("Editable", editable.ToString());
            IField field = node as IField;
            if (field != null)
            {
                // BLValue is added only when the node is an IField, and Ref="True" only when it is
                // an IRefField; a null node gets neither attribute.
                elem.SetAttribute("BLValue", field.StrValue());
            }
            IRefField refField = node as IRefField;
            if (refField != null)
            {
                elem.SetAttribute("Ref", "True");
            }
            return elem;
        }    
    }
}
