using System;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Exceptions
{
    /// <summary>
    /// Represnets the exception to block action in the Teleport mode.
    /// </summary>
    /// <remarks>
    /// In standard set editing mode we use typeName-fieldName pairs as keys to identify the fields.
    /// So its hard to determine field key when changes happen.
    /// We'll block some actions to teleport set, like Clone, Move, Remove, SwitchTypes.
    /// </remarks>
    public class TeleportModeNotSupportedException: NotSupportedException
    {
        /// <summary>
        /// Initialize an instance of class <c>TeleportModeNotSupportedException</c>.
        /// </summary>
        /// <param name="typeName">Full type name of set.</param>
        /// <param name="operationName">Operation name, method name will be used if skip.</param>
        public TeleportModeNotSupportedException(string typeName, [System.Runtime.CompilerServices.CallerMemberName] string operationName = "<unknown>") : base("Operation not supported in teleport mode: " + typeName + "." + operationName)
        {
        }
    }
}
