namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Gives the configuration editor's special operations.
    /// </summary>
    public static class OperationsFactory
    {
        /// <summary>
        /// PCR's weak type list rules are held by no part, so none is given; its caller
        /// (WeakTypeListOperation) takes that as no invalid types.
        /// </summary>
        public static IWeakTypeListOperations GetWeakTypeListOperationsInstance()
        {
            return null;
        }
    }
}
