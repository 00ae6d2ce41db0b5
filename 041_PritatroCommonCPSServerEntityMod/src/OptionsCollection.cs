/*
 * Holds a list of option items that is written to and read back from a string through Serializer.
 * Reading first tries the current format; if that throws, the string is loaded as XML, rewritten
 * by an XSLT stylesheet embedded in the assembly, and deserialized again. The list can be turned
 * into RadioFeature objects, with each option's status mapped to a FeatureStatus, and can be
 * searched by option id. Dispose disposes every item and empties the list.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// This class is used for feature display/selection.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType("Os")]
    public class OptionsCollection: IDisposable
    {
        public OptionsCollection()
        {
            // Starting with an empty list keeps a new instance usable straight away, but the
            // public setter can still assign null, which is why the lookup methods check for null.
            OptionsList = new List<OptionDesItem>();
        }

        /// <summary>
        /// Under the "Os" type name, each item is written as an "O" element for XML serialization,
        /// and the list is also a data contract member.
        /// </summary>
        [DataMember]
        [XmlElement("O")]
        public List<OptionDesItem> OptionsList { get; set; }

        #region auto serialize or deserialize
        public string SerializeToXML()
        {
            return Serializer.Serialize_ToXMLZipString(this);
        }

        /// <summary>
        /// Any exception from the current-format read sends the string to the backward path,
        /// whatever caused it. If the backward read also fails, its exception reaches the caller.
        /// </summary>
        public static OptionsCollection DeserializeFromXML(string xmlString)
        {
            try
            {
                return Serializer.Deserialize_FromXMLZipString(xmlString, typeof(OptionsCollection)) as OptionsCollection;
            }
            catch
            {
                //if this is first trial of reserializaton, we should do backward support
                return DeserializeFromXMLBackward(xmlString);
            }
        }

        /// <summary>
        /// Reads data stored in the older format by transforming it to the current one
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        private static OptionsCollection DeserializeFromXMLBackward(string xmlString)
        {
            XmlDocument xml = new XmlDocument();
            // With the resolver set to null, no external resources referenced by the document are
            // fetched while it loads.
            xml.XmlResolver = null;
            xml.LoadXml(xmlString);

            StringBuilder sb = new StringBuilder();
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Encoding = Encoding.UTF8;
            setting.Indent = true;
            setting.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(sb, setting))
            {
                XslCompiledTransform xslt = new XslCompiledTransform();
                //Load xslt from embeded resource
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Pritatro.CommonCPS.Server.EntityModel.GenericModel.ApplyMVOArgs.OptionsCollectionBackward.xslt"))
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    xslt.Load(reader);
                }
                xslt.Transform(xml.CreateNavigator(), null, writer);
                // The transformed text is read with Deserialize_FromXMLString, not the Zip variant
                // used for the current format.
                return Serializer.Deserialize_FromXMLString(sb.ToString(), typeof(OptionsCollection)) as OptionsCollection;
            }
        }
        #endregion

        /// <summary>
        /// this method is used to get radio feature from Options collection
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public static List<RadioFeature> GetRadioFeatures(string xmlString, ProductFamily productFamily)
        {
            // Deserializes and then converts. If the `as` cast yields null, the instance call
            // throws a NullReferenceException.
            return OptionsCollection.DeserializeFromXML(xmlString).GetRadioFeatures(productFamily);
        }

        /// <summary>
        /// this method is used to get radio feature from Options collection
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public List<RadioFeature> GetRadioFeatures(ProductFamily productFamily)
        {
            // Builds one feature per option, in list order. Hidden options are included, with
            // their visibility carried in IsVisible.
            List<RadioFeature> radioFeatures = new List<RadioFeature>();
            foreach (var option in this.OptionsList)
            {
                FeatureStatus fStatus = GetFeatureStatusByOptionStatus(option.OptionStatus);
                string optionsNotice = string.Empty;
                // Only ids of type PCR_OptionIDDefinition carry a notice; every other option gets
                // an empty string.
                if (option.OptionID is PCR_OptionIDDefinition)
                {
                    optionsNotice = (option.OptionID as PCR_OptionIDDefinition).OptionNotice;
                }
                //Create feature list 
                RadioFeature radioFeature = RadioFeature.CreateRadioFeature(
                                           null,
                                           Guid.Empty,
                                           option.OptionID.OptionInt,
                                           (int)fStatus,
                                           (int)fStatus,
                                           false,
                                           8,//default
                                           0,
                                           0,
                                           optionsNotice);
                radioFeature.IsVisible = option.Visible;
                radioFeatures.Add(radioFeature);
            }
            return radioFeatures;
        }

        /// <summary>
        /// Maps selectable to Unchecked, mandatory to Checked and locked to CheckedLocked. Any
        /// other value gives None, so GetRadioFeatures passes (int)None in both status arguments.
        /// </summary>
        private static FeatureStatus GetFeatureStatusByOptionStatus(OptionStatusEnum OptionStatus)
        {
            switch (OptionStatus)
            {
                case OptionStatusEnum.selectable:
                    return FeatureStatus.Unchecked;
                case OptionStatusEnum.mandatory:
                    return FeatureStatus.Checked;
                case OptionStatusEnum.locked:
                    return FeatureStatus.CheckedLocked;
                default:
                    return FeatureStatus.None;

            }
        }

        

        /// <summary>
        /// Returns true if options collection contians option
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public bool ContainOption(OptionDesItem option)
        {
            if (this.OptionsList == null)
            {
                return false;
            }
            // Matches on both the integer id and the product family, so an item with the same id
            // in another family does not count.
            return this.OptionsList.FirstOrDefault(op => op.OptionID.OptionInt == option.OptionID.OptionInt && op.OptionProductFamily == option.OptionProductFamily) != null;
        }

        public bool ContainOptionID(int optionID)
        {
            if (this.OptionsList == null)
            {
                return false;
            }
            // Compares only the integer id, so this returns true if the id is present for any
            // product family.
            return this.OptionsList.FirstOrDefault(option => (option.OptionID.OptionInt == optionID)) != null;
        }

        public OptionDesItem GetOptionByID(int optionID_Int)
        {
            if (this.OptionsList == null)
            {
                return null;
            }
            // If several families share the id, only the first item in list order is returned.
            return this.OptionsList.FirstOrDefault(option => (option.OptionID.OptionInt == optionID_Int));
        }

        public OptionDesItem GetOptionByID(OptionIDDefinition optionID)
        {
            if (this.OptionsList == null)
            {
                return null;
            }
            // Compares the id objects with == rather than comparing their OptionInt values.
            return this.OptionsList.FirstOrDefault(option => (option.OptionID == optionID));
        }

        /// <summary>
        /// This method is used to convert OptionsList to dictionary for IDBUpgrade
        /// Using OptionDesItem as key because we need to combine OptionID and OptionProductFamily
        /// The int value carries no meaning
        /// </summary>
        /// <returns></returns>
        public Dictionary<OptionDesItem, int> GetOptionDesItemDic()
        {
            Dictionary<OptionDesItem, int> optionDesItems = new Dictionary<OptionDesItem, int>();
            foreach (var optionDes in this.OptionsList)
            {
                // Duplicates are judged by integer id alone, whatever the product family. For
                // example, items with id 5 in families A and B make the second Add throw. Each
                // check scans every key added so far.
                if (optionDesItems.Keys.Select(option => option.OptionID.OptionInt).Contains(optionDes.OptionID.OptionInt))
                {
                    throw new LegacyCommonException("Record have duplication option");
                }
                // The value is always 1. Key equality depends on how OptionDesItem compares.
                optionDesItems.Add(optionDes, 1);
            }
            return optionDesItems;
        }

        /// <summary>
        /// We use this property to be sure not to serialise empty or null options collection
        /// </summary>
        public bool IsNeedToSerialize
        {
            get
            {
                // Returns false both for a null list and for an empty one.
                return OptionsList != null && OptionsList.Any();
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeat calls into no-ops.
            if (!disposedValue)
            {
                // Items are disposed only on an explicit Dispose call. The finalizer path skips
                // them because other managed objects may already have been finalized.
                if (disposing)
                {
                    this.OptionsList?.ForEach((o) => { o.Dispose(); });
                    this.OptionsList?.Clear();
                }
                disposedValue = true;
            }
        }

        ~OptionsCollection()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the items are released here, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
