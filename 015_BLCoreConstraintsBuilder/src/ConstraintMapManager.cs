using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.ConstraintsBuilder
{
    /// <summary>
    /// The constraints of a PAC type, by host node: set name, then field name (or "Record",
    /// "RecSet"), then the constraint kind ("Editable", "Valid", ...) with its method.
    /// </summary>
    public interface IConstraintMap
    {
        IDictionary<string, IDictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>> DicSetFieldMethodMethodInfo { get; }

        /// <summary>
        /// The constraints hosted on the field of the set, as a new list; null when there are none.
        /// </summary>
        IList<KeyValuePair<string, ConsMethodInfo>> RetreiveFieldConstraintMethods(string setName, string fieldName);

        /// <summary>
        /// The constraints that depend on the set ([ReferSet]).
        /// </summary>
        IReadOnlyList<ConsMethodInfo> RetrievePerSetDepMethodInfo(string setName);

        IList<string> RetrieveSplitLogicData(string setName);

        /// <summary>
        /// The constraint method of the class by name; null when there is none.
        /// </summary>
        ConsMethodInfo GetConsMethodInfo(string TestClass, string TestConstraint);
    }

    /// <summary>
    /// Builds, once per PAC type, the map of its constraints from the constraint assemblies of the
    /// PAC's repository and of the common repository. A constraint class carries
    /// [ConstraintSettingClass] (its set and level); each constraint method carries [HostNode] (the
    /// kind and the field it constrains) and may carry [ReferSet], [ProductCPVersion],
    /// [ReleaseVersion], [Trigger] and [ConsException].
    /// </summary>
    public class ConstraintMapManager
    {
        private readonly ConcurrentDictionary<PACType, Lazy<IConstraintMap>> maps = new ConcurrentDictionary<PACType, Lazy<IConstraintMap>>();

        public static ConstraintMapManager Instance { get; } = new ConstraintMapManager();

        /// <summary>
        /// Gives the repository managers whose constraint assemblies the maps are read from; set
        /// at start-up, before the first document is built. The maps read from another factory are
        /// dropped when it is set.
        /// </summary>
        public IRFHandlerFactory RFHandlerFactory
        {
            get { return rfHandlerFactory; }
            set { rfHandlerFactory = value; maps.Clear(); }
        }

        private IRFHandlerFactory rfHandlerFactory;

        public IConstraintMap CurConstraingMap(PACType pacType)
        {
            return maps.GetOrAdd(pacType, pac => new Lazy<IConstraintMap>(() => new ConstraintMap(GetConstraintAssemblies(pac)))).Value;
        }

        private IEnumerable<Assembly> GetConstraintAssemblies(PACType pacType)
        {
            if (RFHandlerFactory == null)
            {
                throw new InvalidOperationException("ConstraintMapManager has no RF handler factory to read the constraint assemblies from");
            }

            List<Assembly> assemblies = RFHandlerFactory.GetRepositoryManager(pacType).GetConstraintAssemblies() ?? new List<Assembly>();
            List<Assembly> common = RFHandlerFactory.GetCommonRepositoryManager()?.GetConstraintAssemblies() ?? new List<Assembly>();
            return assemblies.Concat(common).Distinct();
        }

        private class ConstraintMap : IConstraintMap
        {
            private const string CategoryField = "Field";

            private const string CategoryRecSet = "RecSet";

            private readonly List<ConsMethodInfo> allMethods = new List<ConsMethodInfo>();

            public ConstraintMap(IEnumerable<Assembly> assemblies)
            {
                DicSetFieldMethodMethodInfo = new Dictionary<string, IDictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>>();
                foreach (Type type in assemblies.SelectMany(assembly => assembly.GetTypes()))
                {
                    var setting = type.GetCustomAttribute<ConstraintSettingClassAttribute>(false);
                    if (setting != null)
                    {
                        AddClass(type, setting);
                    }
                }
            }

            public IDictionary<string, IDictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>> DicSetFieldMethodMethodInfo { get; }

            public IList<KeyValuePair<string, ConsMethodInfo>> RetreiveFieldConstraintMethods(string setName, string fieldName)
            {
                if (setName == null || fieldName == null
                    || !DicSetFieldMethodMethodInfo.TryGetValue(setName, out var fields)
                    || !fields.TryGetValue(fieldName, out var methods))
                {
                    return null;
                }

                return methods.ToList();
            }

            public IReadOnlyList<ConsMethodInfo> RetrievePerSetDepMethodInfo(string setName)
            {
                return allMethods.Where(item => item.LstDepSets != null && item.LstDepSets.Contains(setName)).ToList();
            }

            /// <summary>
            /// No constraint declares split logic, so no set is split.
            /// </summary>
            public IList<string> RetrieveSplitLogicData(string setName)
            {
                return new List<string>();
            }

            public ConsMethodInfo GetConsMethodInfo(string TestClass, string TestConstraint)
            {
                return allMethods.FirstOrDefault(item => item.ClassName == TestClass && item.MethodInfo?.Name == TestConstraint);
            }

            private void AddClass(Type type, ConstraintSettingClassAttribute setting)
            {
                MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
                foreach (MethodInfo method in methods.OrderBy(item => item.MetadataToken))
                {
                    foreach (HostNodeAttribute hostNode in method.GetCustomAttributes<HostNodeAttribute>(true))
                    {
                        AddHostNode(type, setting, method, hostNode);
                    }
                }
            }

            private void AddHostNode(Type type, ConstraintSettingClassAttribute setting, MethodInfo method, HostNodeAttribute hostNode)
            {
                // [HostNode(kind, field)], where no field means the set itself ("RecSet"), or
                // [HostNode(FieldName = kind, CategoryName = "Field", FieldId = field)] where the
                // node is a field and CategoryName ("Record", "RecSet") otherwise.
                string kind = hostNode.ConType;
                string[] fieldNames = hostNode.FieldNames ?? new[] { hostNode.FieldName ?? CategoryRecSet };
                if (kind == null)
                {
                    kind = hostNode.FieldName;
                    fieldNames = new[] { hostNode.CategoryName == CategoryField || hostNode.CategoryName == null ? hostNode.FieldId : hostNode.CategoryName };
                }

                string setName = hostNode.RecSet ?? setting.SetName;
                List<ReferSetAttribute> referSets = method.GetCustomAttributes<ReferSetAttribute>(true).ToList();
                var consMethod = new ConsMethodInfo(setting.ConLevel,
                    referSets.Where(item => !item.Optional).Select(item => item.SetName).ToList(),
                    referSets.Select(item => item.SetName).ToList(),
                    method, type.Name, setName)
                {
                    Overwritable = hostNode.Overwritable,
                    Enforced = hostNode.Enforced,
                    EnabledInProgram = hostNode.EnabledInProgram,
                    RecordPos = hostNode.RecordPos,
                };

                List<ProductCPVersionAttribute> versions = method.GetCustomAttributes<ProductCPVersionAttribute>(true).ToList();
                if (!versions.Any())
                {
                    versions = type.GetCustomAttributes<ProductCPVersionAttribute>(true).ToList();
                }

                foreach (ProductCPVersionAttribute version in versions)
                {
                    consMethod.AddProductCPVersionSection(new ProductCPVersionSection(version.Product, version.Version));
                }

                string releaseVersion = GetReleaseVersion(method);
                if (releaseVersion != null)
                {
                    consMethod.AddReleaseVersionSection(new ReleaseVersionSection(releaseVersion));
                }

                List<TriggerAttribute> triggers = method.GetCustomAttributes<TriggerAttribute>(true).ToList();
                if (triggers.Any())
                {
                    consMethod.TriggerNames = triggers.Select(item => new TriggerData(item.SetName, item.EmbeddedSetName ?? string.Empty, item.FieldName)).ToList();
                }

                var consException = method.GetCustomAttribute<ConsExceptionAttribute>(false);
                if (consException != null)
                {
                    consMethod.ConstraintExceptionType = consException.Source;
                }

                allMethods.Add(consMethod);
                if (!DicSetFieldMethodMethodInfo.TryGetValue(setName, out var fields))
                {
                    fields = new Dictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>();
                    DicSetFieldMethodMethodInfo.Add(setName, fields);
                }

                foreach (string fieldName in fieldNames.Where(item => item != null))
                {
                    if (!fields.TryGetValue(fieldName, out var list))
                    {
                        list = new List<KeyValuePair<string, ConsMethodInfo>>();
                        fields.Add(fieldName, list);
                    }

                    list.Add(new KeyValuePair<string, ConsMethodInfo>(kind, consMethod));
                }
            }

            /// <summary>
            /// The Version of a [ReleaseVersion] on the method, found by the attribute's name.
            /// </summary>
            private static string GetReleaseVersion(MethodInfo method)
            {
                CustomAttributeData data = method.CustomAttributes.FirstOrDefault(item =>
                    item.AttributeType.Name == "ReleaseVersion" || item.AttributeType.Name == "ReleaseVersionAttribute");
                return data?.NamedArguments.Where(item => item.MemberName == "Version").Select(item => item.TypedValue.Value as string).FirstOrDefault();
            }
        }
    }
}
