namespace BL.Utility
{
    /// <summary>
    /// The kind of test run the business logic is in; None is a normal run.
    /// </summary>
    public enum TestCategory
    {
        None,
        PerformanceTest,
        SkipSpellCheck,
        Constraints,
    }

    /// <summary>
    /// Settings of the business logic that tests change.
    /// </summary>
    public static class GlobalConst
    {
        public static TestCategory TestCategories { get; set; } = TestCategory.None;
    }
}
