using System;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Key
{
    /// <summary>
    /// Builds and updates the mask that stands for a key value in the key dialogs.
    /// </summary>
    public interface IKeyValueObfuscatorUtility
    {
        string InitKeyValueMask(MatrixKey key);

        string InitKeyValueMask(IKeyValueObfuscation key);

        void SetKeyValueMask(IKeyValueObfuscation key, string mask, Func<string, string> storeMask);

        bool CanEditKeyValueValidator(string keyValueError, string keyValueMask);
    }
}
