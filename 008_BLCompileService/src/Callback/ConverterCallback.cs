/*
 * Maps set name, then field name, to a CallbackWithIdentifier of converter types. Entries come
 * from two sources. During the scan, classes carrying BLValueConverterAttribute are added, subject
 * to CPS/RM mode. In LoadCallbackConfig, the converter map from the compile metadata service is
 * added, with type names resolved in the scanned assemblies. GetConverter selects the type
 * matching the request and creates a new instance on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Compile.Metadata;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Metadata.Service;
using BL.Compile.Service.Interface.Callback;
using BL.Utility;

namespace BL.Compile.Service.Callback
{
    /// <summary>
    /// Callback of field converter
    /// </summary>
    class ConverterCallback : Callback<Dictionary<string, CallbackWithIdentifier<Type>>, BLValueConverterAttribute>
    {
        readonly ConverterMap _converterMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterCallback"/> class.
        /// </summary>
        /// <param name="productFamily">Product family.</param>
        internal ConverterCallback(ProductFamily productFamily)
        {
            // The converter map is read at construction, so the metadata service must be ready
            // before CallbackManager is built.
            _converterMap = CompileMetadataServiceSingleton.Instance.GetCompileSettingService(productFamily).GetConverterMap();
        }

        /// <summary>
        /// Adds the field converters listed in the converter map.
        /// </summary>
        /// <param name="productFamily">Product family.</param>
        public override void LoadCallbackConfig(ProductFamily productFamily)
        {
            // add converter/field to its callable method/instance map
            foreach (Converter converter in _converterMap.ConverterList)
            {
                foreach (Field field in converter.FieldList)
                {
                    // The result is null when no scanned assembly defines the name, and that null
                    // is registered as it is.
                    Type type = GetConverterType(converter.Name);
                    // A null or empty field version becomes the empty string, which IsMatched
                    // treats as any version.
                    string version = string.Empty;
                    if (!string.IsNullOrEmpty(field.Version))
                    {
                        version = field.Version;
                    }

                    // AddCallback rejects overlapping identifiers. A config entry that overlaps an
                    // attribute-registered converter for the same set and field therefore throws
                    // ArgumentOutOfRangeException.
                    AddFieldConverter(field.SetName, field.Name, new CallbackIdentifier()
                    {
                        ProductFamily = field.ProductFamily,
                        CPVersion = version
                    }, type);
                }
            }
        }

        /// <summary>
        /// Finds the converter.
        /// </summary>
        /// <returns>The converter.</returns>
        /// <param name="setName">Set name.</param>
        /// <param name="fieldName">Field name.</param>
        public IBLValueConverter GetConverter(string setName, string fieldName, CallbackIdentifier pf)
        {
            var attriName = fieldName;
            CallbackWithIdentifier<Type> clsMap = null;
            // A missing set name or field name returns null.
            if (CallbackMap.Keys.Contains(setName) && CallbackMap[setName].Keys.Contains(attriName))
                clsMap = CallbackMap[setName][attriName];
            if (clsMap == null)
                return null;

            var cbType = clsMap.GetCallback(pf);
            if (cbType == null)
                return null;
            var returnType = cbType;

            // Activator.CreateInstance needs a public parameterless constructor. If the instance
            // does not cast to IBLValueConverter, the type from GetTypeFromAppDomain is tried
            // next. If that also fails, DllNotFoundException is thrown.
            var returnValue = Activator.CreateInstance(cbType) as IBLValueConverter;
            if (returnValue == null)
            {
                var appDomainType = returnType.GetTypeFromAppDomain();
                returnValue = (Activator.CreateInstance(appDomainType) as IBLValueConverter) ?? throw new DllNotFoundException(FormattableString.Invariant($"Failed to instantiate object of {appDomainType.FullName}"));
            }
            return returnValue;
        }

        List<Assembly> cbAssemblies;
        public override void GenerateCallbackMap(List<Assembly> assemblies)
        {
            // The list is kept for GetConverterType, which runs later in LoadCallbackConfig. The
            // base scan then calls the override below once per attributed class.
            cbAssemblies = assemblies;
            base.GenerateCallbackMap(assemblies);
        }

        private Type GetConverterType(string typeName)
        {
            Type type = null;
            // The first assembly that defines the name wins. Assembly.GetType expects the full
            // type name and returns null when the type is absent.
            foreach (var a in cbAssemblies)
            {
                type = a.GetType(typeName);
                if (type != null)
                    break;
            }
            return type;
        }

        /// <summary>
        /// Unlike the base class, this override registers the class itself and ignores method
        /// attributes. Each class attribute may attach the class to a different set and field.
        /// </summary>
        protected override void AddDelegateToCallbackMap(Type typeClass, BLValueConverterAttribute[] hostFieldAttributes)
        {
            foreach (var attr in hostFieldAttributes)
            {
                string setName = attr.AttachedSetName;
                string fieldName = attr.AttachedFieldName;
                // In CPS mode an attribute needs EnabledInCPS, and in RM mode it needs
                // EnabledInRM. Outside both modes every attribute registers.
                if ((!BllContext.DefaultContext.IsCpsMode() || attr.EnabledInCPS) && (!BllContext.DefaultContext.IsRmMode() || attr.EnabledInRM))
                {
                    AddFieldConverter(setName, fieldName, new CallbackIdentifier()
                    {
                        ProductFamily = attr.ProductFamily,
                        CPVersion = attr.Version
                    }, typeClass);
                }
            }
        }

        private void AddFieldConverter(string setName, string fieldName, CallbackIdentifier pfCPVersion, Type CvtClass)
        {
            // The nested dictionaries are created on first use, so a new set or field starts with
            // an empty identifier map.
            if (!CallbackMap.Keys.Contains(setName))
            {
                Dictionary<string, CallbackWithIdentifier<Type>> clsDict = new Dictionary<string, CallbackWithIdentifier<Type>>();
                CallbackMap.Add(setName, clsDict);
            }
            if (!CallbackMap[setName].Keys.Contains(fieldName))
            {
                CallbackMap[setName][fieldName] = new CallbackWithIdentifier<Type>(fieldName); //fldName
            }
            CallbackMap[setName][fieldName].AddCallback(pfCPVersion, CvtClass);
        }
    }
}
