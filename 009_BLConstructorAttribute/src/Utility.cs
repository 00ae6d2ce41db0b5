/*
 * Gives the attribute metadata resource paths of one PAC type, looked up through the RF handler
 * factory's repository managers.
 */
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Attribute
{
    /// <summary>
    /// Resource paths of a PAC type's attribute metadata; empty where the family has no ASK field
    /// map.
    /// </summary>
    public class Utility
    {
        private readonly PACType _curPac;
        private readonly IRFHandlerFactory _rfHandlerFactory;

        public Utility(PACType pacType, IRFHandlerFactory rfHandlerFactory)
        {
            _curPac = pacType;
            _rfHandlerFactory = rfHandlerFactory;
        }

        public string ASKFieldMapPath
        {
            // Each read fetches the repository manager from the factory again; nothing is cached
            // here.
            get { return _rfHandlerFactory.GetRepositoryManager(_curPac).RetrieveASKFieldMapPath(); }
        }

        public string DataModelSettingsResPrefix
        {
            get { return _rfHandlerFactory.GetRepositoryManager(_curPac).RetrieveDataModelSettingsResPrefix(); }
        }

        public string CommonASKFieldMapPath
        {
            // Comes from the common repository manager, so every PAC type gets the same path.
            get { return _rfHandlerFactory.GetCommonRepositoryManager().RetrieveASKFieldMapPath(); }
        }
    }
}
