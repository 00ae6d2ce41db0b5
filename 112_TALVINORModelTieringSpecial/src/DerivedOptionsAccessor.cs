using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Derived Options Configuration, which indicates these options can be derived out regarding certain model's current configuration.
    /// </summary>
    [Serializable]
    [XmlRoot("DerivedOptions")]
    public class DerivedOptionsCollection
    {
        /// <summary>
        /// Options is a Collection of DerivedOptionElement.
        /// </summary>
        [XmlElement("DerivedOption")]
        public List<DerivedOptionElement> Options { get; set; }
    }

    /// <summary>
    /// Represents the derived type of different options, which have different derived policies.
    /// e.g. LocationTracking derived from Master Page parameter, HasGPSBT.
    /// </summary>
    [Serializable]
    public class DerivedOptionElement
    {
        /// <summary>
        /// Represents the XML attribute Name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Represents the XML attribute MasterField
        /// </summary>
        [XmlAttribute("MasterField")]
        public string MasterField { get; set; }

        /// <summary>
        /// Represents the XML attribute DefaultStatus
        /// </summary>
        [XmlAttribute("DefaultStatus")]
        public string DefaultStatus { get; set; }

        /// <summary>
        /// Represents the XML attribute DisabledVal
        /// </summary>
        [XmlAttribute("DisabledVal")]
        public string DisabledVal { get; set; }

        /// <summary>
        /// Represents the XML attribute EnabledVal
        /// </summary>
        [XmlAttribute("EnabledVal")]
        public string EnabledVal { get; set; }

        /// <summary>
        /// Returns the first value of tolcon-defined DisabledVal, in string form. Used in backend.
        /// Because there is no groupID yet, we consider the first value as default.
        /// </summary>
        /// <returns></returns>
        public string GetDisabledValue()
        {
            // DisabledVal may list several comma-separated values; only the first is returned.
            return GetFirstItem(DisabledVal);
        }

        /// <summary>
        /// Returns the first value of tolcon-defined EnabledVal, in string form. Used in backend.
        /// Because there is no groupID yet, we consider the first value as default.
        /// </summary>
        /// <returns></returns>
        public string GetEnabledValue()
        {
            return GetFirstItem(EnabledVal);
        }

        /// <summary>
        /// Get the first number in a comma-connected string.
        /// </summary>
        /// <param name="value">The string.</param>
        private static string GetFirstItem(string value)
        {
            // Null input returns null; "1,2" returns "1" and an empty string returns an empty
            // string, since Split always yields at least one item.
            string firstItem = value?.Split(',')?.FirstOrDefault();
            // Interned so equal strings share one instance across the many elements.
            return firstItem != null ? string.Intern(firstItem) : null;
        }
    }

    /// <summary>
    /// Singleton class, used to access DerivedOptions.xml
    /// </summary>
    public sealed class DerivedOptionsAccessor : IDerivedOptionsAccessor
    {
        #region Singleton Part:Private Ctor, GetInstance()

        /// <summary>
        /// Initializes a DerivedOptionsAccessor.
        /// </summary>
        private DerivedOptionsAccessor()
        {
        }

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static DerivedOptionsAccessor Instance { get; }
        #endregion

        #region Constant
        /// <summary>
        /// Appended to the model-tiering resource prefix from RepositoryManager to locate the file.
        /// </summary>
        private const string DerivedOptionsName = @"DerivedOptions.xml";
        #endregion

        private readonly Dictionary<string, DerivedOptionElement> _derivedOptions = new Dictionary<string, DerivedOptionElement>();

        /// <summary>
        /// Runs once before first use of Instance; if the container or resource is missing, the
        /// failure surfaces as TypeInitializationException and the type stays unusable.
        /// </summary>
        static DerivedOptionsAccessor()
        {
            RepositoryManager repositoryManager = MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>().GetRepositoryManager(PACType.ModelTiering);
            // Must be set before Deserialize, which reads ResManager.
            ResManager = repositoryManager;
            Instance = Deserialize();
        }

        private static RepositoryManager ResManager { get; }

        private static DerivedOptionsAccessor Deserialize()
        {
            string derivedOptionsPath = ResManager.RetrieveModelTieringResPrefix() + DerivedOptionsName;


            XmlSerializer serializer = new XmlSerializer(typeof(DerivedOptionsCollection));

            using (StreamReader sr = ResManager.GetResourceStream(derivedOptionsPath))
            {
                DerivedOptionsCollection derivedOptions = (DerivedOptionsCollection)serializer.Deserialize(sr);
                DerivedOptionsAccessor optionsAccessor = new DerivedOptionsAccessor();
                // Name is the dictionary key; duplicate names in the XML throw ArgumentException,
                // and an XML with no DerivedOption elements leaves Options null, which throws
                // NullReferenceException.
                derivedOptions.Options.ForEach(x => optionsAccessor._derivedOptions.Add(x.Name, x));
                return optionsAccessor;
            }
        }

        /// <summary>
        /// Returns the value of a derivedOption encouraged from MasterField, which may inherent its defaultValue if master field not equals enabled nor disabled value.
        /// </summary>
        /// <param name="optionTag">The tag of the derivedOption.</param>
        /// <param name="masterFieldValue">The master field value.</param>
        /// <returns></returns>
        public int? GetDerivedOptionValue(string optionTag, int masterFieldValue )
        {
            int? result = null;
            if (optionTag == null)
            { return result; }
            if (_derivedOptions.TryGetValue(optionTag, out var derivedOptionElement))
            {
                // The default applies when the master value matches neither list; an unknown
                // DefaultStatus falls back to disabled.
                result = SetDerivedOptionDefaultValue(derivedOptionElement.DefaultStatus);
                // Enabled is checked first, so a value listed in both EnabledVal and DisabledVal
                // resolves to enabled.
                if (derivedOptionElement.EnabledVal != null && IsOptionValueEqual(masterFieldValue, derivedOptionElement.EnabledVal))
                {
                    result = CFS_FEATURE_Lov.CFS_ENABLED.Value;
                }
                else if (derivedOptionElement.DisabledVal != null && IsOptionValueEqual(masterFieldValue, derivedOptionElement.DisabledVal))
                {
                    result = CFS_FEATURE_Lov.CFS_DISABLED.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the map from attribute name which will be updated to relative masterfield name.
        /// </summary>
        public Dictionary<string, string> GetDerivedOptionsMap()
        {
            Dictionary<string, string> map = new Dictionary<string, string>(_derivedOptions.Count);
            foreach (var derivedOption in _derivedOptions)
            {
                map.Add(derivedOption.Key, derivedOption.Value.MasterField);
            }
            return map;
        }

        /// <summary>
        /// Returns the derived option attribute name by given the specific master field name and option name.
        /// </summary>
        /// <param name="masterField">The master field.</param>
        /// <param name="value">The value of masterField.</param>
        public string GetDerivedOptionName(string masterField, int value)
        {
            // Compared against only the first enabled or disabled value, so later comma-separated
            // values never match here.
            string valueString = string.Intern(value.ToString());

            foreach (var derivedOption in _derivedOptions)
            {
                if (derivedOption.Value.MasterField.Equals(masterField))
                {
                    // The first option in dictionary order that matches wins; no match returns an
                    // empty string, not null.
                    if (valueString.Equals(derivedOption.Value.GetEnabledValue()) || valueString.Equals(derivedOption.Value.GetDisabledValue()))
                        return derivedOption.Key;
                }
            }

            // Empty string means no derived option uses this master field with this value.
            return string.Empty;
        }

        /// <summary>
        /// Returns the derived option's EnabledVal.
        /// </summary>
        /// <param name="name">The name of the derived option.</param>
        /// <returns></returns>
        public string GetDerivedOptionEnabledValue(string name)
        {
            // Unknown names return null; a null name throws ArgumentNullException from the
            // dictionary.
            if (!_derivedOptions.TryGetValue(name, out var derivedOption))
            {
                return null;
            }
            return derivedOption.GetEnabledValue();
        }

        /// <summary>
        /// Returns a COLLECTION contains derived option's name and EnabledVal for a MasterField.
        /// </summary>
        /// <param name="masterField">The name of the master field.</param>
        /// <returns></returns>
        public Dictionary<string, string> GetDerivedOptionsEnabledValuesForMasterField(string masterField)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (var derivedOption in _derivedOptions)
            {
                if (derivedOption.Value.MasterField.Equals(masterField))
                {
                    map.Add(derivedOption.Key, derivedOption.Value.GetEnabledValue());
                }
            }
            return map;
        }

        private static int? SetDerivedOptionDefaultValue(string defaultStatus)
        {
            // A null DefaultStatus throws NullReferenceException here, so every XML element needs
            // that attribute.
            if (defaultStatus.Equals(CFS_FEATURE_Lov.CFS_DISABLED.Key))
            {
                return CFS_FEATURE_Lov.CFS_DISABLED.Value;
            }
            if (defaultStatus.Equals(CFS_FEATURE_Lov.CFS_ENABLED.Key))
            {
                return CFS_FEATURE_Lov.CFS_ENABLED.Value;
            }
            return CFS_FEATURE_Lov.CFS_DISABLED.Value;
        }

        private static bool IsOptionValueEqual(int masterFieldValue, string valueString)
        {
            if (string.IsNullOrWhiteSpace(valueString))
            {
                return false;
            }
            // Any comma-separated item may match, e.g. "1,3" matches 1 and 3; items that fail to
            // parse are skipped.
            return valueString.Split(',').Any((str) =>
            {
                bool success = int.TryParse(str, out int optionValue);
                return success && optionValue == masterFieldValue;
            });
        }
    }
}
