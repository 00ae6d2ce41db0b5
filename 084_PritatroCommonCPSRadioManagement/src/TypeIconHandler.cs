namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using BL.Core.Interface;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using RFResourceRepository;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using CommonBase = Pritatro.CommonCPS.RadioManagement.CommonBase;

    /// <summary>
    /// Expose two functions to support setting the type icons for sets.
    /// 1. For teleport mode, support setting weak type icons for default template set.
    /// 2. For normal mode, support setting real type icons for sets.
    ///    When need to set type icons (as Source parameter says in converters), want to initialize some parameters which only be initialized once.
    ///    After the initialized proecess, we won't need to add this extra process in the application lifecycle.
    ///    1. Initialize the type type icon config file - TypeIconMap.xml.
    ///    2. Load the mapping between the sets and weak types (read from BL and save into _setNameToFieldNameDirt);
    ///    3. Link the set-iconinfos to set-icons by Loading XML configs.
    /// </summary>
    static class TypeIconHandler
    {
        /// <summary>
        /// Runs once per process; a missing map file leaves _fieldNameToIconMappingDict null and
        /// GetTypeIcon then returns null for every set. Load errors are logged and swallowed.
        /// </summary>
        static TypeIconHandler()
        {
            try
            {
                _setNameToFieldNameDirt = new Dictionary<string, string>();
                Stream stream = ConfigEditorUtility.GetRadioFeatureMetaData("TypeIconMap.xml");
                if (stream != null)
                {
                    XDocument xDoc = XDocument.Load(stream);
                    XElement xElement = GetPacTypeDefinition(xDoc);
                    LoadPacTypeInfo(xElement);
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).WriteEventEntry(e, LoggingLevel.ERROR);
            }
        }

        private static readonly Dictionary<string, string> _setNameToFieldNameDirt;

        private static Dictionary<string, List<KeyValuePair<string, string>>> _fieldNameToIconMappingDict;

        /// <summary>
        /// Use case: for sets in normal mode.
        /// Set the real type icon of the set when it has none yet.
        /// Get TypeName from the type field, and TypeIcon from the XML config file.
        /// </summary>
        public static void SetTypeIconInConfig(Set set, string typeFieldName)
        {
            if (set.TypeIcon == null)
            {
                string typeValue = string.Empty;
                if (!string.IsNullOrEmpty(typeFieldName))
                {
                    IListField listField = null;
                    if (set.PreloadFields != null && set.PreloadFields[typeFieldName] != null)
                    {
                        listField = set.PreloadFields[typeFieldName].Node as IListField;
                    }
                    else
                    {
                        // A set without loaded fields, or without the type field, is left without
                        // an icon.
                        if (set.Fields == null || set.Fields[typeFieldName] is NullField)
                        {
                            return;
                        }

                        listField = set.Fields[typeFieldName].Node as IListField;
                    }

                    if (listField != null)
                    {
                        typeValue = (listField as IField).StrValue();
                    }
                }
                else
                {
                    typeFieldName = set.SetType;
                    typeValue = set.SetType;
                }

                set.TypeIcon = GetTypeIcon(typeFieldName, typeValue);
            }
        }

        /// <summary>
        /// Use case: for set unit tab and collection tab
        /// set icons in teleport.
        /// In this case, we only provide a default template set to user. The set only has weak type.
        /// So we should get the real weak type icon and display it.
        /// Get TypeName from the _setNameToFieldNameDirt, and TypeIcon from the XML config file.
        /// </summary>
        public static void SetTypeIconInTeleport(Set set)
        {
            bool isWeakTypeInSetMode = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().IsWeakTypeSetForTopSetInSetMode(set.SetType, ConfigEditorUtility.CurPacType);
            if (isWeakTypeInSetMode)
            {
                string typeName = GetWeakTypeFieldName(set.SetType);
                string typeValue = string.Empty;

                if (set.PreloadFields != null && set.PreloadFields.ContainsFieldName(typeName) && set.PreloadFields[typeName] != null)
                {
                    // The preloaded value is read first so the full field list need not be loaded.
                    typeValue = (set.PreloadFields[typeName] as DbNodeWrapperField).BLValue;
                }
                else if ((set.Fields != null) && (set.Fields[typeName] != null))
                {
                    IListField listField = set.Fields[typeName].Node as IListField;
                    typeValue = (listField as IField).StrValue();
                }

                set.TypeIcon = GetTypeIcon(typeName, typeValue);
            }
        }

        /// <summary>
        /// Use case: for map
        /// Get the weak type values and specific weak type name.
        /// </summary>  
        /// <returns>weak type name</returns>
        public static string GetWeakTypeFieldName(string setType)
        {
            string tempName = string.Empty;
            lock (_setNameToFieldNameDirt)
            {
                if (_setNameToFieldNameDirt.ContainsKey(setType))
                {
                    tempName = _setNameToFieldNameDirt[setType];
                }
                else
                {
                    tempName = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetTypesOfTopSetInSetMode(setType, ConfigEditorUtility.CurPacType).Key;
                    _setNameToFieldNameDirt.Add(setType, tempName);
                }
            }

            return tempName;
        }

        /// <summary>
        /// Returns null when the record set is not in the map or no entry has the given type name.
        /// </summary>
        private static Bitmap GetTypeIcon(string recordSetName, string typeName)
        {
            Bitmap rlt = null;
            if (_fieldNameToIconMappingDict != null && _fieldNameToIconMappingDict.ContainsKey(recordSetName))
            {
                var subResult = _fieldNameToIconMappingDict[recordSetName].Where(rc => rc.Key == typeName);
                KeyValuePair<string, string> matchType = subResult.FirstOrDefault();
                // FirstOrDefault on no match gives a default pair whose Value is null, which is
                // how a miss is detected here.
                if (matchType.Value != null)
                {
                    rlt = RFResourceHelper.Instance().GetRFIconByResourceID(matchType.Value);
                }
            }

            return rlt;
        }

        /// <summary>
        /// Initlize the mapping between record set names and their type icons.
        /// </summary>
        private static void LoadPacTypeInfo(XElement xPacElement)
        {
            _fieldNameToIconMappingDict = new Dictionary<string, List<KeyValuePair<string, string>>>();
            foreach (XElement xSetElement in xPacElement.Elements())
            {
                List<KeyValuePair<string, string>> iconType = new List<KeyValuePair<string, string>>();

                // Start to fill some map in iconType.
                foreach (XElement xTypeElement in xSetElement.Elements())
                {
                    string typeName = xTypeElement.Attribute("Name").Value;
                    string iconId = xTypeElement.Attribute("ResourceID").Value;
                    if (!string.IsNullOrEmpty(typeName))
                    {
                        iconType.Add(new KeyValuePair<string, string>(typeName, iconId));
                    }
                }

                string recordSetName = xSetElement.Attribute("RecordSetName").Value;
                if (!iconType.Any())
                {
                    string iconId = xSetElement.Attribute("ResourceID").Value;
                    if (!string.IsNullOrEmpty(iconId))
                    {
                        iconType.Add(new KeyValuePair<string, string>(recordSetName, iconId));
                    }
                }

                // Final fill the _fieldNameToIconMappingDict.
                if (!string.IsNullOrEmpty(recordSetName) && iconType.Any())
                {
                    _fieldNameToIconMappingDict.Add(recordSetName, iconType);
                }
            }
        }

        /// <summary>
        /// The map is split per radio family, with one root child element named after the current
        /// PAC type.
        /// </summary>
        private static XElement GetPacTypeDefinition(XDocument xDoc)
        {
            PACType type = ConfigEditorUtility.CurPacType;
            return xDoc.Root.Element(type.ToString());
        }
    }
}
