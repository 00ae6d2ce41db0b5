/*
 * Holds the single registry of XML record handlers, built once by the static constructor. It scans
 * the executing assembly for concrete IRecordHandler types with a public parameterless constructor
 * and creates one shared instance of each. That instance is registered under every XmlCpHandler
 * block name on the type, paired with the version. Each block's list is sorted newest version
 * first, with DEFAULT last. GetSpecialHandler then picks the first entry that fits the requested
 * version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    internal class XmlCpHandlerRepository
    {
        private Dictionary<string, List<KeyValuePair<string, IRecordHandler>>> repository;

        internal static XmlCpHandlerRepository Instance { get; private set; }

        private XmlCpHandlerRepository() { }

        static XmlCpHandlerRepository()
        {
            Initialize();
        }

        private static void Initialize()
        {
            XmlCpHandlerRepository.Instance = new XmlCpHandlerRepository() { repository = new Dictionary<string, List<KeyValuePair<string, IRecordHandler>>>() };

            var assembly = Assembly.GetExecutingAssembly();
            var recordHandlerTypeInterface = typeof(IRecordHandler);
            // GetConstructor with EmptyTypes finds only a public parameterless constructor. Types
            // without the attribute are still instantiated but never registered.
            foreach (var elem in assembly.GetTypes().Where(type => recordHandlerTypeInterface.IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null && !type.IsAbstract))
            {
                // One instance serves all of a type's attributes and every later lookup, so any
                // state it keeps is shared between calls.
                var handler = (IRecordHandler)assembly.CreateInstance(elem.FullName);
                foreach (var attr in elem.GetCustomAttributes<XmlCpHandlerAttribute>())
                {
                    if (!XmlCpHandlerRepository.Instance.repository.ContainsKey(attr.BlockName))
                    {
                        XmlCpHandlerRepository.Instance.repository.Add(attr.BlockName, new List<KeyValuePair<string, IRecordHandler>>());
                    }
                    XmlCpHandlerRepository.Instance.repository[attr.BlockName].Add(new KeyValuePair<string, IRecordHandler>(attr.Version, handler));
                }
            }

            SortByVersionDesending();
        }

        private static void SortByVersionDesending()
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, IRecordHandler>>> pair in XmlCpHandlerRepository.Instance.repository)
            {
                // Explicit versions sort before DEFAULT and, among themselves, in descending
                // ordinal string order. For example, "2.0", DEFAULT and "1.5" become "2.0", "1.5",
                // DEFAULT. The comparison is by character codes, not numeric value.
                pair.Value.Sort((first, next) => {
                    if (first.Key == next.Key) return 0;
                    if (first.Key == XmlCpHandlerAttribute.DEFAULT) return 1;
                    if (next.Key == XmlCpHandlerAttribute.DEFAULT) return -1;
                    return string.Compare(next.Key, first.Key, StringComparison.Ordinal);
                });
            }
        }

        internal IRecordHandler GetSpecialHandler(string name, string version)
        {
            IRecordHandler handler = null;
            List<KeyValuePair<string, IRecordHandler>> list;
            if (repository.TryGetValue(name, out list))
            {
                // Takes the first version not above the requested one, or DEFAULT. With "2.0",
                // "1.5", DEFAULT, a request for "1.8" skips "2.0" and gets the "1.5" handler,
                // while "1.0" falls through to DEFAULT. An unknown name, or no match and no
                // DEFAULT, gives null.
                handler = list.FirstOrDefault(pair => (pair.Key == XmlCpHandlerAttribute.DEFAULT) || string.CompareOrdinal(version, pair.Key) >= 0).Value;
            }
            return handler;
        }
    }
}
