// Stand-in for UnityEngine's Debug (engine not rebuilt): log lines go to Player.Log and, unless switched off, the console.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// Always true here; Unity gives false in a non-development build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Player.WriteLog(LogType.Log, message); }
        /// <summary>
        /// The context argument is ignored in this stub; Unity uses it to point at that object in
        /// the editor.
        /// </summary>
        public static void Log(object message, Object context) { Player.WriteLog(LogType.Log, message); }
        public static void LogWarning(object message) { Player.WriteLog(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Player.WriteLog(LogType.Warning, message); }
        public static void LogError(object message) { Player.WriteLog(LogType.Error, message); }
        public static void LogError(object message, Object context) { Player.WriteLog(LogType.Error, message); }
        public static void LogException(Exception exception) { Player.WriteLog(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Player.WriteLog(LogType.Exception, exception); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
    }
}
