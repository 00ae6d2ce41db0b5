using System.Diagnostics;
using Bootstrapper.UI.Services.Abstractions;

namespace Bootstrapper.UI.Services.Abstractions
{
    public interface IProcessRunner
    {
        /// <summary>
        /// Starts a program with the given arguments and does not wait for it.
        /// </summary>
        void Start(string fileName, string arguments);
    }
}

namespace Bootstrapper.UI.Services
{
    public class ProcessRunner : IProcessRunner
    {
        public void Start(string fileName, string arguments) => Process.Start(fileName, arguments);
    }
}
