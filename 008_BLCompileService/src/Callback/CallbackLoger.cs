using BL.Compile.Interface;
using BL.Compile.Definitions;

namespace BL.Compile.Service.Callback
{
    /// <summary>
    /// Callback loger.
    /// </summary>
    public class CallbackLoger : ICallbackLoger
    {
        /// <summary>
        /// Private constructor; use Instance.
        /// </summary>
        private CallbackLoger() { }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static CallbackLoger Instance { get; } = new CallbackLoger();

        /// <summary>
        /// Log the specified msg.
        /// </summary>
        /// <param name="msg">Message.</param>
        public void Log(string msg)
        {
            Loger.Debug(msg);
        }
    }

}
