namespace BL.Constructor.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BL.Constructor.Attribute;
    using BL.Constructor.Interface;
    using BL.Core.Interface;
    using BL.Constructor.ModelTiering;
    using BL.DBNodeOperation;
    using BL.RFHooks;
    using BL.Utility;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// StructureCache
    /// </summary>
    internal static class StructureCache
    {
        /// <summary>
        /// setsStructure cache
        /// </summary>
        private static readonly Dictionary<PACType, SetStructureDic> setsStructure = new Dictionary<PACType, SetStructureDic>();

        /// <summary>
        /// setFullPath cache
        /// </summary>
        private static readonly Dictionary<PACType, Dictionary<string, string>> setFullPath = new Dictionary<PACType, Dictionary<string, string>>();

        /// <summary>
        /// Shared set list cache
        /// </summary>
        private static readonly Dictionary<PACType, List<string>> sharedSets = new Dictionary<PACType, List<string>>();

        /// <summary>
        /// Global set list cache
        /// </summary>
        private static readonly Dictionary<PACType, List<string>> globalSharedSets = new Dictionary<PACType, List<string>>();

        /// <summary>
        /// Synchronization object
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Get shared sets
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <returns>set list</returns>
        public static List<string> GetSharedSets(PACType pacType)
        {
            // The unfiltered list is cached, but filtering runs again on every call.
            var result = GetAllSharedSets(pacType);
            return FilterNotSupporttedSet(pacType, result);
        }

        /// <summary>
        /// Get all shared sets no filter
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <returns>set list</returns>
        private static List<string> GetAllSharedSets(PACType pacType)
        {
            lock (lockObj)
            {
                LoadSharedSetList(pacType);
                return sharedSets[pacType];
            }
        }

        /// <summary>
        /// Filter out the sets which don't meet the minimum supporting requirement
        /// </summary>
        /// <param name="pacType">current PAC</param>
        /// <param name="setNames">Set names</param>
        /// <returns>sets after filtering</returns>
        private static List<string> FilterNotSupporttedSet(PACType pacType, List<string> setNames)
        {
            var result = new List<string>();
            foreach (string setName in setNames)
            {
                // Sets already in the structure cache are read directly; otherwise the two-key
                // indexer loads and caches them.
                var dbNode = GetSetsStructureWithoutChildNode(pacType).ContainsKey(setName) ? GetSetsStructureWithoutChildNode(pacType)[setName] : GetSetsStructureWithoutChildNode(pacType)[setName, pacType];
                var recsetOriginalVer = BL.Constructor.Service.OriginalVersionUtility.GetRecsetOriginalVerion(pacType, (ProductFamily)dbNode.ProductFamily, setName);
                if (BL.Constructor.Service.OriginalVersionUtility.CheckRecsetIfSupportted((ProductFamily)dbNode.ProductFamily, recsetOriginalVer))
                {
                    result.Add(setName);
                }
            }

            return result;
        }

        /// <summary>
        /// Get global sets
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <returns>set list</returns>
        public static List<string> GetGlobalSets(PACType pacType)
        {
            var result = GetAllGlobalSets(pacType);
            return FilterNotSupporttedSet(pacType, result);
        }

        /// <summary>
        /// Get all global sets no filter
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <returns>set list</returns>
        public static List<string> GetAllGlobalSets(PACType pacType)
        {
            lock (lockObj)
            {
                LoadSharedSetList(pacType);
                return globalSharedSets[pacType];
            }
        }

        /// <summary>
        /// Load shared set list
        /// </summary>
        /// <param name="pacType">PAC type</param>
        private static void LoadSharedSetList(PACType pacType)
        {
            // Both callers hold the lock while they read the caches, since a Dictionary read is not
            // safe while another thread adds a PAC; the check stops a second initialisation.
            if (!sharedSets.ContainsKey(pacType))
            {
                InitSharedSetList(pacType);
            }
        }

        /// <summary>
        /// GetSetFullPath from Cache
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <returns>Dictionary of setName + full path</returns>
        public static Dictionary<string, string> GetSetFullPath(PACType pacType)
        {
            // Init fills both setsStructure and setFullPath together, so either dictionary's check
            // leads to the same initialisation.
            lock (lockObj)
            {
                if (!setFullPath.ContainsKey(pacType))
                {
                    Init(pacType);
                }

                return setFullPath[pacType];
            }
        }

        /// <summary>
        /// Get definition structure
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <returns>node</returns>
        public static SetStructureDic GetSetsStructureWithoutChildNode(PACType pacType)
        {
            lock (lockObj)
            {
                if (!setsStructure.ContainsKey(pacType))
                {
                    Init(pacType);
                }

                return setsStructure[pacType];
            }
        }

        /// <summary>
        /// Get internal structure object which contains refsets configuration
        /// </summary>
        /// <param name="setName">set name</param>
        /// <param name="curPac">current PAC</param>
        /// <returns>internal structure object</returns>
        public static DBNode GetStructureWithChildNode(string setName, PACType curPac)
        {
            lock (lockObj)
            {
                // The cached node is modified in place by the visitor, so the same instance is
                // returned on every call for this set.
                var rawDataDicTemp = GetSetsStructureWithoutChildNode(curPac)[setName, curPac];

                using (RetrieveConfigFullStructVisitor visitor = new RetrieveConfigFullStructVisitor(curPac))
                {
                    try
                    {
                        // Errors while expanding child nodes are logged and swallowed; the caller
                        // still receives the node, possibly only partly expanded.
                        rawDataDicTemp.AcceptInternal(visitor);
                    }
                    catch (Exception ex)
                    {
                        BlLogManager.GetLogger("Exception_Logger").Error(ex, "GetStructureWithChildNode", null);
                    }
                }

                return rawDataDicTemp;
            }
        }

        /// <summary>
        /// Initialize cache
        /// </summary>
        /// <param name="pacType">PAC type</param>
        private static void Init(PACType pacType)
        {
            // Step1 Populate configuration
            List<string> configNames = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetManifest(MetaDataType.Config);
            // Only the first manifest entry for configuration data is used as the "Configs" root.
            DBNode configsNode = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetResourceData<DBNode>(configNames[0]);
            AppendCommonProperty(configsNode);
            var tempStructure = new SetStructureDic()
            {
                { "Configs", configsNode }
            };

            // Step2 Populate setFullPath
            var tempSetFullPath = new Dictionary<string, string>();

            // step3 Populate setsStructure
            RecursiveRecSet(pacType, GetAllSharedSets(pacType), tempStructure, tempSetFullPath);

            // Both caches are added only after the whole recursion finishes, so a failure part way
            // through leaves neither cached.
            setsStructure.Add(pacType, tempStructure);
            setFullPath.Add(pacType, tempSetFullPath);
        }

        /// <summary>
        /// Init shared set list
        /// </summary>
        /// <param name="pacType">current PAC</param>
        private static void InitSharedSetList(PACType pacType)
        {
            var setNameList = new List<string>();
            var globalSetNameList = new List<string>();

            List<string> commonSetNameList = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetManifest(MetaDataType.Instance);
            List<string> commonSetNameListNew = RFHandlerFactory.Instance().GetCommonRepositoryManager().GetManifest(MetaDataType.Instance);

            foreach (var item in commonSetNameList)
            {
                DBNode setNode = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetResourceData<DBNode>(item);
                AddTopSet(setNameList, pacType, setNode);
                AddGlobalSet(globalSetNameList, pacType, setNode);
            }

            foreach (var item in commonSetNameListNew)
            {
                DBNode setNode = RFHandlerFactory.Instance().GetCommonRepositoryManager().GetResourceData<DBNode>(item);

                // Sets from the common repository are kept only when their product family bits
                // overlap this PAC's families.
                if ((setNode.ProductFamily & (int)pacType.GetProductFamiliesEnum()) != 0)
                {
                    AddTopSet(setNameList, pacType, setNode);
                    AddGlobalSet(globalSetNameList, pacType, setNode);
                }
            }

            // Only top sets are sorted; global sets keep their manifest order.
            setNameList.Sort();

            // Global Sets Cache
            globalSharedSets.Add(pacType, globalSetNameList);

            sharedSets.Add(pacType, setNameList);
        }

        /// <summary>
        /// Add Top Set To Cache
        /// </summary>
        /// <param name="setNameList">Set Name List</param>
        /// <param name="pacType">PAC type</param>
        /// <param name="setNode">Node</param>
        private static void AddTopSet(List<string> setNameList, PACType pacType, DBNode setNode)
        {
            // Top sets must be Normal or ExtensionType, visible, not a global or lookup nature,
            // and pass the UI visibility check.
            if (setNode.RelationshipType == RelationShipType.Normal || setNode.RelationshipType == RelationShipType.ExtensionType)
            {
                if (setNode.Nature != NatureType.GlobalRef.ToString()
                    && setNode.Nature != NatureType.GlobalDisconnect.ToString() &&
                    setNode.Nature != NatureType.Lookup.ToString() && setNode.IsVisible)
                {
                    if (PhoenixTempRemove.IsTopSetUIVisbile(pacType, setNode))
                    {
                        setNameList.Add(setNode.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Add Global Set To Cache
        /// </summary>
        /// <param name="globalSetNameList">Global Set Name List</param>
        /// <param name="pacType">PAC type</param>
        /// <param name="setNode">Node</param>
        private static void AddGlobalSet(List<string> globalSetNameList, PACType pacType, DBNode setNode)
        {
            if (setNode.Nature == NatureType.GlobalShared.ToString() || setNode.Nature == NatureType.GlobalDisconnectShared.ToString())
            {
                globalSetNameList.Add(setNode.Name);
            }
        }

        /// <summary>
        /// Gets the raw configuration structure
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <param name="setName">The specific set name</param>
        /// <returns>raw configuration data</returns>
        public static DBNode GetStructureFromEmbeddedResource(PACType pacType, string setName)
        {
            string path = string.Empty;
            DBNode tempNode = null;

            // These two set names are stored under a PAC-specific prefix, e.g. "VirtualRadioModel"
            // becomes "Common.VirtualRadioModel" for Studio.
            if (new List<string> { "VirtualRadioModel", "VirtualRadioOptions" }.Contains(setName))
            {
                switch (pacType)
                {
                    case PACType.Studio:
                    case PACType.Wave:
                    case PACType.CPS:
                        setName = "Common." + setName;
                        break;
                    default:
                        if (pacType == PACType.PhoenixProgram)
                        {
                            setName = "PCR." + setName;
                        }

                        break;
                }
            }

            if (setName.GetMetaDataType() != MetaDataType.Instance)
            {
                // Instance data is looked up in the common repository first, and in the PAC
                // repository only when the common repository has no match.
                path = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetManifest(setName.GetMetaDataType()).FirstOrDefault(t => t.Contains("." + setName + "."));
            }

            if (string.IsNullOrEmpty(path))
            {
                // When nothing matches, path is null and the resource lookup receives null.
                path = RFHandlerFactory.Instance().GetCommonRepositoryManager().GetManifest(setName.GetMetaDataType()).FirstOrDefault(t => t.Contains("." + setName + "."));
                if (string.IsNullOrEmpty(path) && setName.GetMetaDataType() == MetaDataType.Instance)
                {
                    path = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetManifest(MetaDataType.Instance).FirstOrDefault(t => t.Contains("." + setName + "."));
                    tempNode = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetResourceData<DBNode>(path);
                }
                else
                {
                    tempNode = RFHandlerFactory.Instance().GetCommonRepositoryManager().GetResourceData<DBNode>(path);
                }
            }
            else
            {
                tempNode = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetResourceData<DBNode>(path);
            }

            return tempNode;
        }

        /// <summary>
        /// Recursive RecSet
        /// </summary>
        /// <param name="pacType">PAC type</param>
        /// <param name="refSets">RefSet Name List</param>
        /// <param name="tempStructure">Temp structure list</param>
        /// <param name="tempSetFullPath">Temp Set Full Path</param>
        private static void RecursiveRecSet(PACType pacType, List<string> refSets, Dictionary<string, DBNode> tempStructure, Dictionary<string, string> tempSetFullPath)
        {
            foreach (string setName in refSets)
            {
                // Each set is loaded once; a set reached again through another parent keeps the
                // path from its first visit.
                if (!tempStructure.ContainsKey(setName))
                {
                    DBNode referSet = GetStructureFromEmbeddedResource(pacType, setName);
                    AppendCommonProperty(referSet);
                    tempStructure.Add(setName, referSet);

                    // The path list is shared static state: Calculate pushes this set and
                    // UpdatePathForRecursive pops it after the children, so a child's path is its
                    // parent's path plus its own name.
                    List<string> calResult = SetFullPathcalculator.Calculate(tempStructure, setName, referSet.RelationshipType);
                    tempSetFullPath.Add(setName, string.Join("/", calResult.ToArray()));

                    List<string> childSetList = new List<string>();
                    foreach (DBNode child in referSet.ChildNodesList[0].ChildNodesList)
                    {
                        if (child is RefSet)
                        {
                            childSetList.Add(child.Name);
                        }
                    }

                    RecursiveRecSet(pacType, childSetList, tempStructure, tempSetFullPath);

                    SetFullPathcalculator.UpdatePathForRecursive();
                }
            }
        }

        /// <summary>
        /// Set default attributes of the node.
        /// </summary>
        /// <param name="node">The node need to set.</param>
        public static void AppendCommonProperty(DBNode node)
        {
            // Adding Common property
            foreach (var pro in CommonProperty.SetCommonProperty)
            {
                DBNode common = new DBField();
                common.Name = pro.Key;
                common.Type = pro.Value;
                // Common fields are added to the first child node's list, so calling this twice on
                // one node adds them twice.
                node.ChildNodesList[0].ChildNodesList.Add(common);
            }
        }
    }
}
