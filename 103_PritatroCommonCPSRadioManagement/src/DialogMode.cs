namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The modes of the select-MVO dialog that SelectMVOContext.CurrentMode holds: Normal takes
    /// the option from a source radio, New from a model number, product identifier and version.
    /// </summary>
    public static class DialogMode
    {
        public const int Normal = 0;

        public const int New = 1;
    }
}
