using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BL.Core.Interface;
using BL.RFHooks;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace RMCBLL
{
    /// <summary>
    /// This class can provide user the ability that control the field preload setting.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PreloadSet))]
    [XmlInclude(typeof(PreloadField))]
    public class PreloadSetting
    {
        /// <summary>
        /// Stays null when the XML has no PreloadSet elements; callers must not assume an empty
        /// list.
        /// </summary>
        private List<PreloadSet> _preloadSets;

        /// <summary>
        /// Gets Preload sets.
        /// </summary>
        [XmlElement(ElementName = "PreloadSet")]
        public List<PreloadSet> PreloadSets
        {
            get { return _preloadSets; }
            set { _preloadSets = value; }
        }

        /// <summary>
        /// Each PAC type reads its own PreloadSetting.xml, found under the data model settings
        /// prefix of its repository manager.
        /// </summary>
        public static PreloadSetting GetPreloadSetting(PACType pac)
        {
            var rm = RFHandlerFactory.Instance().GetRepositoryManager(pac);
            string path;
            path = rm.RetrieveDataModelSettingsResPrefix() + "PreloadSetting.xml";

            return rm.GetResourceData<PreloadSetting>(path);
        }
    }

    /// <summary>
    /// PreloadSet is a group of fields that the use want to preload when a new radio create.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PreloadField))]
    public class PreloadSet
    {
        /// <summary>
        /// Null when the set has no PreloadField elements.
        /// </summary>
        private List<PreloadField> _fields;

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        [XmlAttribute("SetName")]
        public string Name { get; set; }

        /// <summary>
        /// Gets preload fields.
        /// </summary>
        [XmlElement(ElementName = "PreloadField")]
        public List<PreloadField> PreloadFields
        {
            get { return _fields; }
            set { _fields = value; }
        }
    }

    /// <summary>
    /// Field instance for user preload. 
    /// Having Name, IsReferField, Visible and IsAlias attribiute and point to next field.
    /// If the field is a collection or refer field, it might have child Field instances.
    /// </summary>
    [Serializable]
    public class PreloadField
    {
        /// <summary>
        /// The child entries use the same element name as top-level fields, so the XML nests to any
        /// depth.
        /// </summary>
        private List<PreloadField> _fields;

        /// <summary>
        /// Gets or sets field name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets set if a refer field
        /// </summary>
        [XmlAttribute("IsReferField")]
        public bool IsReferField { get; set; }

        /// <summary>
        /// Gets or sets set if is visible
        /// </summary>
        [XmlAttribute("IsVisible")]
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets set if a alias refer field
        /// </summary>
        [XmlAttribute("IsAlias")]
        public bool IsAlias { get; set; }

        /// <summary>
        /// Gets or sets set if is a virtual Field.
        /// </summary>
        [XmlAttribute("IsVirtual")]
        public bool IsVirtual { get; set; }

        /// <summary>
        /// Gets or sets set if is key field for exist radio check.
        /// </summary>
        [XmlAttribute("IsKey")]
        public bool IsKey { get; set; }

        /// <summary>
        /// Gets or sets set if is record number for exist radio check.
        /// </summary>
        [XmlAttribute("IsRecordNumber")]
        public bool IsRecordNumber { get; set; }

        /// <summary>
        /// Gets or sets next field setting
        /// </summary>
        [XmlElement(ElementName = "PreloadField")]
        public List<PreloadField> Next {
            // Null for a leaf field with no nested PreloadField elements.
            get { return _fields; }
            set { _fields = value; }
        }
    }
}
