/*
 * Loads the options-dependence XML from the model-tiering resource repository and indexes its
 * entries by name. Unlike MinimalOptionsAccessor, it keeps a single instance, built eagerly in the
 * static constructor. There is no per-test-mode cache and no version filtering.
 */
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALVINOR.ModelTiering.Special
{
    public class OptionsDependenceAccessor
    {
        private const string OptionsDependenceName = "OptionsDependence.xml";

        private readonly Dictionary<string, OptionDependence> optionsDependence = new Dictionary<string, OptionDependence>();

        private OptionsDependenceAccessor()
        {
        }

        public static OptionsDependenceAccessor Instance { get; private set; }

        private static RepositoryManager ResManager { get; }

        static OptionsDependenceAccessor()
        {
            // ResManager must be assigned before Deserialize runs, because Deserialize reads from
            // it. If loading throws, the type fails to initialize, and any later use of the class
            // throws TypeInitializationException.
            ResManager = DependencyInjectionMainContainer.MainDependencyInjectionContainer
                .GetInstance<IRFHandlerFactory>().GetRepositoryManager(PACType.PACV1);
            Instance = Deserialize();
        }
       

        private static OptionsDependenceAccessor Deserialize()
        {
            string retrieveModelTieringResPrefix = ResManager.RetrieveModelTieringResPrefix();
            var nameToPath = retrieveModelTieringResPrefix + OptionsDependenceName;
            var serializer = new XmlSerializer(typeof(OptionsDependenceSet));

            using (var sr = ResManager.GetResourceStream(nameToPath))
            {
                var optionsDependence = (OptionsDependenceSet)serializer.Deserialize(sr);
                var result = new OptionsDependenceAccessor();

                // A repeated Option name makes Dictionary.Add throw during loading.
                optionsDependence.Options.ForEach(x => result.optionsDependence.Add(x.Name, x));

                return result;
            }
        }

        public OptionDependence GetOptionDependence(string name)
        {
            // An unknown name returns null, but a null name makes ContainsKey throw.
            if (!optionsDependence.ContainsKey(name))
            {
                return null;
            }

            return optionsDependence[name];
        }
    }
}
