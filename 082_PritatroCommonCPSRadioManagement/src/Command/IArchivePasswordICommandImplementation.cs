namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The commands that protect an archive with a password and read, check or change that
    /// password; CommandHandler implements them.
    /// </summary>
    public interface IArchivePasswordICommandImplementation
    {
        ICommandImplementation ShowProtectArchiveCommand { get; }

        ICommandImplementation ProtectArchiveCommand { get; }

        ICommandImplementation PreparePasswordHashCommand { get; }

        ICommandImplementation VerifyDecryptionIsPossibleCommand { get; }

        ICommandImplementation GetCurrentArchiveProtectionPasswordHashCommand { get; }

        ICommandImplementation UpdateArchivePasswordCommand { get; }
    }
}
