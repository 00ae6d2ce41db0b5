using System;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// The key view password of an archive and whether it was typed correctly in this session.
    /// </summary>
    public interface IKeyViewPasswordManager
    {
        /// <summary>
        /// Returns the stored (hashed) key view password.
        /// </summary>
        string GetKeyViewPassword(Guid archiveId);

        void SetKeyViewPasswordValidatedFlag(bool isValid, Guid archiveId);

        bool IsKeyViewPasswordValid(Guid archiveId);
    }
}
