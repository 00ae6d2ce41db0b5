/*
 * Thin static wrapper that sends every message to the logger named Compile_Logger, fetched from
 * BlLogManager on each call.
 */
using System;
using BL.Utility;

namespace BL.Compile.Definitions
{
    public static class Loger
    {
        public static void Warn(string caption, string message)
        {
            BlLogManager.GetLogger("Compile_Logger").Warn(caption, message);
        }

        /// <summary>
        /// Info messages are written at Debug level, not at Info level.
        /// </summary>
        public static void Info(string msg)
        {
            BlLogManager.GetLogger("Compile_Logger").Debug(msg, null);
        }

        public static void Debug(string caption)
        {
            BlLogManager.GetLogger("Compile_Logger").Debug(caption, null);
        }

        public static void Debug(string caption, string message)
        {
            BlLogManager.GetLogger("Compile_Logger").Debug(caption, message);
        }

        public static void Error(string caption, string message)
        {
            BlLogManager.GetLogger("Compile_Logger").Error(caption, message);
        }

        public static void Error(Exception exception)
        {
            // Only the exception is logged, with no caption or message.
            BlLogManager.GetLogger("Compile_Logger").Error(exception, null, null);
        }

        public static void Error(Exception exception, string caption)
        {            
            BlLogManager.GetLogger("Compile_Logger").Error(exception , caption, null);
        }
    }
}
