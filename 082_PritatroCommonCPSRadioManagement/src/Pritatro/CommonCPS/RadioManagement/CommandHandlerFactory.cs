using Pritatro.Common.LegacyCustomException;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement
{
    /// <summary>
    /// The CommandHandler factory, according to the different PAC, provides the correct instance.
    /// </summary>
    public static class CommandHandlerFactory
    {
        /// <summary>
        /// Resolved once in the static constructor, so every handler request shares the same
        /// resolver.
        /// </summary>
        private static readonly CommandHandlerDIModule.IInstanceResolver InstanceResolver;

        static CommandHandlerFactory()
        {
            InstanceResolver = CommandHandlerDIModule.InstanceResolver.GetInstance;
        }

        /// <summary>
        /// Gets the command handler instance.
        /// </summary>
        /// <returns></returns>
        public static Command.CommandHandler GetCommandHandlerInstance()
        {
            // Only the PCR family is supported; any other PAC identifier throws a PAC_CONFIG_ERROR
            // carrying the identifier's name.
            if (Global.RuntimeInfo.PACIdentifier == Global.PACIdentifier.PCR)
            {
                return InstanceResolver.Resolve<Command.PcrCommandHandler>();
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.PAC_CONFIG_ERROR,
                                               string.Format(CultureInfo.InvariantCulture, "PAC: {0}", Global.RuntimeInfo.PACIdentifier));
            }
        }
    }
}
