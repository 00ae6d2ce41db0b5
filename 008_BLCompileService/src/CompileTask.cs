namespace BL.Compile.Service
{
    /// <summary>
    /// Compile Task class to run compile action 
    /// </summary>
    internal static class CompileTask
    {
        /// <summary>
        /// Runs the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="action">The action.</param>
        public static void Run(CompileContext context, CompileAction action)
        {
            // Call compile action
            action?.Invoke(context);
        }
    }
}
