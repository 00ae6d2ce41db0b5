using BL.Compile.Service.Interface;


namespace BL.Compile.Service
{
    /// <summary>
    /// Compile Service Singleton
    /// </summary>
    public static class CompileServiceSingleton
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ICompileService Instance { get; } = new CompileService();    
        
    }
}
