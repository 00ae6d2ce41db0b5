namespace BL.Compile.Interface.CPValue
{
    /// <summary>
    /// Both sentinels are distinct object instances, so compare by reference. Neither equals null,
    /// and they do not equal each other.
    /// </summary>
    public static class CPValue
    {
        /// <summary>
        /// Represents a value for a field - if value wasn't assigned
        /// Value is prepended to an corresponding ItemType for excel field which is not CPS field
        /// i.e. when (_excelField.IsNotCPSProgrammableField() == true) for List of Int or List of Refs
        /// </summary>
        public static object NotExist { get; } = new object();
        
        /// <summary>
        /// Represents a null value that was assigned to a field
        /// </summary>
        public static object NullValue { get; } = new object();
    }
}
