namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// This interface provides methods to parse an expression.
    /// </summary>
    public interface IParser
    {
        /// <summary>
        /// The method takes an expression and creates a tree of nodes
        /// By evaluating the expressionNode which is returned from this method, we can decide if that node needs to be included or not.
        /// </summary>
        /// <param name="exp">The expression that needs to be evaluated</param>
        /// <param name="version">The current version that will be used</param>
        /// <returns>The expression node that has all the expression tree nodes</returns>
        ExpTreeNode ParseExpression(string exp, string version);
        /// <summary>
        /// Resets the parser's own state between uses without touching the shared caches.
        /// </summary>
        void Clear();
    }
}
