using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// Creates a PAC type's model tiering from its family's model tiering special assembly (the
    /// one IAssembliesHelperFactory.GetModelTieringSpecialAssembly gives), which start-up hands in
    /// per PAC type through RegisterSpecialAssembly. The SelectMVO and OptionMismatch factories
    /// take their classes from the same assembly.
    /// </summary>
    public static class ModelTieringUtility
    {
        private static readonly ConcurrentDictionary<PACType, Assembly> SpecialAssemblies = new ConcurrentDictionary<PACType, Assembly>();

        public static void RegisterSpecialAssembly(PACType pacType, Assembly specialAssembly)
        {
            SpecialAssemblies[pacType] = specialAssembly ?? throw new ArgumentNullException(nameof(specialAssembly));
        }

        public static IModelTiering CreateInstance(PACType pacType, IBLDocument doc, MVOEntry mvo, ActionTypes actionType = ActionTypes.Normal)
        {
            return CreateSpecial<IModelTiering>(pacType, doc, mvo, actionType);
        }

        /// <summary>
        /// The versions listed for the family (by its ProductFamily name); none when it is not
        /// listed.
        /// </summary>
        public static List<SupportVersion> FindSupportedVerByProductFamily(SupportedVersions supportedVersions, ProductFamily productFamily)
        {
            var family = supportedVersions?.RadioFamily?.FirstOrDefault(f => string.Equals(f.name, productFamily.ToString(), StringComparison.OrdinalIgnoreCase));
            return family?.SupportVersion?.ToList() ?? new List<SupportVersion>();
        }

        /// <summary>
        /// A new instance of the one public class of the PAC type's special assembly that
        /// implements T. Exceptions of its constructor reach the caller unwrapped.
        /// </summary>
        internal static T CreateSpecial<T>(PACType pacType, params object[] args)
        {
            if (!SpecialAssemblies.TryGetValue(pacType, out Assembly assembly))
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail,
                    FormattableString.Invariant($"No model tiering special assembly for {pacType}"));
            }

            Type type = assembly.GetTypes()
                .Where(t => t.IsPublic && t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .FirstOrDefault();
            if (type == null)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail,
                    FormattableString.Invariant($"{assembly.GetName().Name} has no {typeof(T).Name} for {pacType}"));
            }

            try
            {
                return (T)Activator.CreateInstance(type, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
