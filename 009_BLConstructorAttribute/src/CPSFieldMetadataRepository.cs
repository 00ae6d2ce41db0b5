/*
 * Defines the XML-serializable shape of an ASK protected field map. A document tagged with a
 * product line holds sets. Each set names a record set, a feature type and a key type field, and
 * holds field maps that tie an access element ID to a CPS field name. GetASKProectedFields is the
 * only way shown to get a document: it picks either the common or the product-line path and
 * repository, then loads the resource by that name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ASK.Interface;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Attribute
{
    [Serializable]
    [XmlInclude(typeof(ASTROASKProectedSet))]
    public class ASTROASKProectedFieldDoc
    {
        [XmlAttribute("ProductLine")]
        public string ProductLine { get; set; }

        public List<ASTROASKProectedSet> SetList { get; set; }

        private ASTROASKProectedFieldDoc()
        {
        }

        public static ASTROASKProectedFieldDoc GetASKProectedFields(PACType pacType, IRFHandlerFactory rfHandlerFactory, bool isCOMMON = false)
        {
            var utility = new Utility(pacType, rfHandlerFactory);
            var fileName = isCOMMON ? utility.CommonASKFieldMapPath : utility.ASKFieldMapPath;
            // An empty path means no map is configured, and no repository is touched.
            if (string.IsNullOrEmpty(fileName))
                return null;

            var repositoryManager = isCOMMON
                ? rfHandlerFactory.GetCommonRepositoryManager()
                : rfHandlerFactory.GetRepositoryManager(pacType);

            ASTROASKProectedFieldDoc doc = null;
            try
            {
                // Any exception from the load is swallowed, so a missing or unreadable resource
                // gives null, just like an empty path.
                doc = repositoryManager.GetResourceData<ASTROASKProectedFieldDoc>(fileName);
            }
            catch
            {
                //ignore errors caused by no resource definition
            }

            return doc;
        }

    }
    [Serializable]
    [XmlInclude(typeof(FieldMap))]
    public class ASTROASKProectedSet
    {
        [XmlAttribute("FeatureType")]
        public string FeatureType { get; set; }

        [XmlAttribute("SetName")]
        public string SetName { get; set; }

        [XmlAttribute("KeyTypeFieldName")]
        public string KeyTypeFieldName { get; set; }

        public List<FieldMap> FieldMapList { get; set; }
    }

    [Serializable]
    public class FieldMap
    {
        public FieldMap()
        {
            // An element without an ID attribute keeps Undefined, since the serializer only
            // overwrites what is present.
            ID = AccessElementIDType.Undefined;
        }

        [XmlAttribute("ID")]
        public AccessElementIDType ID { get; set; }

        [XmlAttribute("CPSFieldName")]
        public string CPSFieldName { get; set; }

        [XmlAttribute("FieldMapType")]
        public string FieldMapType { get; set; }

        [XmlAttribute("ProtectedOriginalVersion")]
        public string ProtectedOriginalVersion { get; set; }
    }
}
