using System.Collections.Concurrent;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.ModelTiering.Factory
{
    /// <summary>
    /// The SelectMVO of a PAC type's family (see ModelTieringUtility), one per PAC type.
    /// </summary>
    public static class SelectMVOFactory
    {
        private static readonly ConcurrentDictionary<PACType, ISelectMVO> Instances = new ConcurrentDictionary<PACType, ISelectMVO>();

        public static ISelectMVO CreateInstance(PACType pacType)
        {
            return Instances.GetOrAdd(pacType, pac => ModelTieringUtility.CreateSpecial<ISelectMVO>(pac));
        }
    }

    /// <summary>
    /// The option mismatch check of a PAC type's family (see ModelTieringUtility), one per PAC type.
    /// </summary>
    public static class OptionMismatchFactory
    {
        private static readonly ConcurrentDictionary<PACType, IOptionMismatch> Instances = new ConcurrentDictionary<PACType, IOptionMismatch>();

        public static IOptionMismatch CreateInstance(PACType pacType)
        {
            return Instances.GetOrAdd(pacType, pac => ModelTieringUtility.CreateSpecial<IOptionMismatch>(pac));
        }
    }
}
