namespace ScramblingUtilities
{
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Class wrapper for an assembly without strong name reference for reflection call.
    /// </summary>
    internal class ScramblerWrapper : IDisposable
    {
        /// <summary>
        /// The qualified name of the <see cref="Type"/> to search for.
        /// </summary>
        private const string TypeName = "CfgScrambler";

        /// <summary>
        /// The scramble function name.
        /// </summary>
        private const string ScrambleMethodName = "Scramble";

        /// <summary>
        /// The wrapped instance of a type.
        /// </summary>
        private readonly IDisposable _instance;

        /// <summary>
        /// A flag shows that object is disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScramblerWrapper"/> class.
        /// </summary>
        /// <param name="scramblerAssembly">Assembly that contains the type named <value>CfgScrambler</value>.</param>
        public ScramblerWrapper(Assembly scramblerAssembly)
        {
            // FullName includes the namespace, so this matches only a type named exactly
            // CfgScrambler with no namespace. If none matches, First throws
            // InvalidOperationException.
            var assemblyType = scramblerAssembly.DefinedTypes.First(t => t.FullName.Equals(TypeName));

            // The type needs a public parameterless constructor. It must also implement
            // IDisposable, or the cast throws InvalidCastException.
            _instance = (IDisposable)Activator.CreateInstance(assemblyType);

            if (_instance == null)
            {
                throw new InvalidOperationException($"Cannot create an instance of a type: {TypeName}");
            }
        }

        /// <summary>
        /// Finalize an instance of the <see cref="ScramblerWrapper"/> class.
        /// </summary>
        ~ScramblerWrapper()
        {
            // The finalizer passes false so it never touches _instance, which may already have
            // been finalized.
            Dispose(false);
        }

        /// <summary>
        /// Invoke the method <value>Scramble</value>.
        /// </summary>
        /// <param name="pt">Input data.</param>
        /// <param name="arraySize">Input array size.</param>
        /// <returns>Encode result string.</returns>
        public string Scramble(string pt, uint arraySize)
        {
            var method = _instance.GetType().GetMethod(ScrambleMethodName, BindingFlags.Instance | BindingFlags.Public);

            // The target method must take a string and then the uint, in that order.
            var parameters = new object[] { pt, arraySize };

            // An exception thrown inside the target method reaches the caller wrapped in
            // TargetInvocationException.
            return (string)method.Invoke(_instance, parameters);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose an assembly instance if disposing is true.
        /// </summary>
        /// <param name="disposing">Flag shows if dispose is called explicitly.</param>
        protected virtual void Dispose(bool disposing)
        {
            // This makes a repeated Dispose call do nothing, so the instance is disposed at most
            // once.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                _instance.Dispose();
            }

            disposed = true;
        }
    }
}
