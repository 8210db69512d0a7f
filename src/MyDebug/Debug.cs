/*
 * Forwards log calls to UnityEngine.Debug only when Debug.isDebugBuild is true, so in other builds
 * every call is dropped without output. Each level has an overload that also passes a context
 * object through unchanged.
 */
using UnityEngine;

namespace MyDebug
{
    public class Debug
    {
        public static void Log(object message)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.Log(message);
        }

        public static void Log(object message, Object context)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.Log(message, context);
        }

        public static void LogError(object message)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.LogError(message);
        }

        public static void LogError(object message, Object context)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.LogError(message, context);
        }

        /// <summary>
        /// Despite its spelling, this forwards to UnityEngine.Debug.LogWarning.
        /// </summary>
        public static void LogWarring(object message)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.LogWarning(message);
        }

        public static void LogWarring(object message, Object context)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.LogWarning(message, context);
        }

        /// <summary>
        /// Exceptions are also dropped outside debug builds, so they are not reported there through
        /// this path.
        /// </summary>
        public static void LogException(System.Exception e)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.LogException(e);
        }

        public static void LogException(System.Exception e, Object context)
        {
            if (UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.LogException(e, context);
        }
    }
}
