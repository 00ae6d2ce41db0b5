/*
 * Sends a caption to the RMC logger, at Error level with the exception when one is given and at
 * Debug level otherwise. Any failure while logging is swallowed, so a logging problem never
 * reaches the caller.
 */
namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System;
    using System.IO;
    using System.Reflection;
    using Pritatro.Common.LogUtility;

    public static class Logger
    {
        private static readonly string logFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\RMC.txt";

        public static string ExcepitonMsg { get; set; }

        public static void Log(string caption, Exception exp = null)
        {
            try
            {
                if (exp != null)
                {
                    // A logger is fetched by name on each call; nothing is cached here.
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(exp, caption, null);
                }
                else
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Debug(caption, null);
                }
            }
            catch
            {
            }
        }
    }
}
