using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    /// <summary>
    /// The options a record uses that its model and options do not allow, with the nodes that use
    /// each one; OptionMismatchDetails is its implementation.
    /// </summary>
    public interface IOptionMismatchDetails
    {
        OptionsCollection UsedOptions { get; }
        void Add(string nodeFullName, OptionDesItem optionDesItem);
    }
}
