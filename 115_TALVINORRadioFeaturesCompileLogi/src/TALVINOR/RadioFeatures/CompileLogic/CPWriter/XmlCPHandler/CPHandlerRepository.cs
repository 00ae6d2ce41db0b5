/*
 * Keeps a registry, built once per process, that maps block names to record handlers of the
 * executing assembly, keyed by version. The static constructor creates one instance of each
 * qualifying handler type. It files that instance under every XmlCPHandler attribute the type
 * carries, then sorts each list so GetSpecialHandler can take the first version that fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    /// <summary>
    /// CPHandler annotation, belong to XmlCPHandler repository, auto created
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    class XmlCPHandlerAttribute : System.Attribute
    {
        #region const
        /// <summary>
        /// Version marker for handlers that apply to any version; the repository sorts it after all
        /// explicit versions so it acts as the fallback.
        /// </summary>
        internal const string DEFAULT = "DEFAULT";
        #endregion

        #region ctor
        /// <summary>
        /// Anno of XmlCPHandler, use it by default version
        /// </summary>
        /// <param name="name">file keyword</param>
        public XmlCPHandlerAttribute(string name)
        {
            this.BlockName = name;
            this.Version = XmlCPHandlerAttribute.DEFAULT;
        }

        /// <summary>
        /// Anno of XmlCPHandler
        /// </summary>
        /// <param name="name">file keyword</param>
        /// <param name="version">directory keyword</param>
        public XmlCPHandlerAttribute(string name, string version)
        {
            this.BlockName = name;
            this.Version = version;
        }
        #endregion

        #region property
        /// <summary>
        /// BlockName is the repository key; since AllowMultiple is set, several attributes on one
        /// class register it under several names or versions.
        /// </summary>
        public string BlockName { get; set; }
        public string Version { get; set; }
        #endregion
    }

    /// <summary>
    /// XmlCPHandler repository, share with CP repository
    /// </summary>
    class XmlCPHandlerRepository
    {
        #region singleton
        /// <summary>
        /// Assigned inside the static constructor before scanning, so the scan below fills this
        /// same object.
        /// </summary>
        internal static XmlCPHandlerRepository Instance { get; private set; }

        private XmlCPHandlerRepository()
        {

        }

        static XmlCPHandlerRepository()
        {
            XmlCPHandlerRepository.Instance = new XmlCPHandlerRepository() { repository = new Dictionary<string, List<KeyValuePair<string, IRecordHandler>>>() };
            // collect all available handlers
            Assembly assembly = Assembly.GetExecutingAssembly();
            // collect all types with interface IRecordHandler
            Type recordHandlerTypeInterface = typeof(IRecordHandler);
            // Only concrete types with a public parameterless constructor qualify, since
            // GetConstructor(Type.EmptyTypes) finds public constructors and CreateInstance below
            // needs one.
            Func<Type, bool> checkInterfaceAndDefaultConstructor = type => recordHandlerTypeInterface.IsAssignableFrom(type)
                && type.GetConstructor(Type.EmptyTypes) != null && !type.IsAbstract;
            var cpHandlerTypes = assembly.GetTypes().Where(checkInterfaceAndDefaultConstructor);
            foreach (var type in cpHandlerTypes)
            {
                // One instance per type, shared by every attribute on that type; a qualifying type
                // without the attribute is still created but never stored.
                IRecordHandler handlerInstance = (IRecordHandler)assembly.CreateInstance(type.FullName);
                foreach (var anno in type.GetCustomAttributes<XmlCPHandlerAttribute>())
                {
                    if (!Instance.repository.ContainsKey(anno.BlockName))
                    {
                        Instance.repository.Add(anno.BlockName, new List<KeyValuePair<string, IRecordHandler>>());
                    }
                    Instance.repository[anno.BlockName].Add(new KeyValuePair<string, IRecordHandler>(anno.Version, handlerInstance));
                }
            }

            foreach (var pair in Instance.repository)
            {
                // Orders each list with explicit versions in descending ordinal order and DEFAULT
                // last, e.g. {"V1", DEFAULT, "V2"} becomes {"V2", "V1", DEFAULT}; ordering is by
                // characters, not numbers, so "V2" ranks above "V10".
                pair.Value.Sort((first, next) =>
                {
                    if (first.Key == next.Key)
                    {
                        return 0;
                    }
                    if (first.Key == XmlCPHandlerAttribute.DEFAULT)
                    {
                        return 1;
                    }
                    if (next.Key == XmlCPHandlerAttribute.DEFAULT)
                    {
                        return -1;
                    }
                    return string.Compare(next.Key, first.Key, StringComparison.Ordinal); // begin with newest
                });
            }
        }
        #endregion

        #region member
        private Dictionary<string, List<KeyValuePair<string, IRecordHandler>>> repository;
        #endregion

        #region method
        /// <summary>
        /// Returns the first handler whose version is ordinally not above the requested one, else
        /// the DEFAULT entry. With V2, V1, DEFAULT and a request for "V1.5", V2 is skipped because
        /// "V1.5" sorts below it, and V1 wins. With no match and no DEFAULT, FirstOrDefault yields
        /// an empty pair whose Value is null; an unknown name also gives null.
        /// </summary>
        internal IRecordHandler GetSpecialHandler(string name, string version)
        {
            List<KeyValuePair<string, IRecordHandler>> versionHandlers = null;
            if (repository.TryGetValue(name, out versionHandlers))
            {
                return versionHandlers.FirstOrDefault(pair =>
                {
                    return pair.Key == XmlCPHandlerAttribute.DEFAULT || string.CompareOrdinal(version, pair.Key) >= 0;
                }).Value;
            }
            return null;
        }
        #endregion
    }
}
