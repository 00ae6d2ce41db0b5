using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// Hands out the repository and const managers of a PAC type, and the common ones that every
    /// PAC type shares.
    /// </summary>
    public interface IRFHandlerFactory
    {
        RepositoryManager GetRepositoryManager(PACType pacType);

        RepositoryManager GetCommonRepositoryManager();

        ConstManager GetConstManager(PACType pacType);

        ConstManager GetCommonConstManager();
    }
}
