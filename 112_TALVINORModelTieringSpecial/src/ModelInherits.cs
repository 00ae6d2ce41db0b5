/*
 * Loads a list of model inherit entries from XML resource data on the first call and keeps it in a
 * static cache. The repository manager comes from the dependency injection container. Each Model
 * is one element whose four attributes are read as strings.
 */
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Xml.Serialization;
using DependencyInjectionMainContainer;

namespace TALVINOR.ModelTiering.Special
{
    [System.Serializable()]
    [XmlInclude(typeof(Model))]
    public class ModelInherits
    {
        /// <summary>
        /// Shared lock object, so only one caller at a time can check and fill the static cache.
        /// </summary>
        static object lockobj = new object();
        public ModelInherits() { }
        /// <summary>
        /// Full list of model inherit
        /// </summary>
        [XmlElement("Model")]
        public List<Model> Models { get; set; }
        static ModelInherits instance;
        /// <summary>
        /// Loads full list of model inherit.
        /// </summary>
        /// <returns>full list model inherit</returns>
        public static ModelInherits LoadFromResource()
        {
            lock (lockobj)
            {
                // This null check runs inside the lock, so the first caller loads the data and
                // later callers get the cached object. If the load returns null, the next call
                // tries again.
                if (instance == null)
                {
                    RepositoryManager repositoryManager = MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>().GetRepositoryManager(PACType.LocalBcg);
                    instance = repositoryManager.GetResourceData<ModelInherits>(repositoryManager.GetMTFModelInheritResourcesName());
                }
            }
            return instance;
        }
    }
    /// <summary>
    /// Model Inherit item
    /// </summary>
    [System.Serializable()]
    public class Model
    {
        /// <summary>
        /// Each property maps to an XML attribute with the same name on a Model element.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }
        [XmlAttribute]
        public string inherit { get; set; }
        [XmlAttribute]
        public string releaseVersion { get; set; }
        [XmlAttribute]
        public string groupExcept { get; set; }
    }
}
