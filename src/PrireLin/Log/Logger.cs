/*
 * Level gate in front of DaltaVo. Each method drops the message when enable is false or LOG_LEVEL
 * is below its level, and otherwise forwards "method - message" with no tag. Because no tag is
 * passed, DaltaVo prints these only while IS_DEBUG is on and its current log tag is empty.
 */
using UnityEngine;
namespace PrireLin.Log
{
    /// <summary>
    /// Logger:  define the logger by it's OO char
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Whether render the logger
        /// </summary>
        public static bool enable = true;
        private const int LEVEL_DEBUG = 3;
        private const int LEVEL_WARN = 2;
        private const int LEVEL_ERROR = 1;

        /// <summary>
        /// Current log level
        /// </summary>
        public static int LOG_LEVEL;

        /// <summary>
        /// print and log the debug message to the DaltaVo handler
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        public static void Debug(string method, string message)
        {
            if (!enable) return;
            if (LOG_LEVEL < LEVEL_DEBUG) return;
            DaltaVo.Log(method + " - " + message);
        }

        /// <summary>
        /// print and log the warning message to the DaltaVo handler
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        public static void Warn(string method, string message)
        {
            if (!enable) return;
            if (LOG_LEVEL < LEVEL_WARN) return;
            DaltaVo.LogWarning(method + " - " + message);
        }

        /// <summary>
        /// print and log the error message to the DaltaVo handler
        /// </summary>
        /// <param name="method"></param>
        /// <param name="message"></param>
        public static void Error(string method, string message)
        {
            if (!enable) return;
            if (LOG_LEVEL < LEVEL_ERROR) return;
            DaltaVo.LogError(method + " - " + message);
        }
    }
}
