// Stand-in for UnityEngine's Social, ILocalUser, AndroidJavaClass/AndroidJavaObject and the EventSystems/Rendering namespaces (engine not rebuilt): no platform services.
using System;

namespace UnityEngine
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
        }

        /// <summary>Never authenticated: there is no game service.</summary>
        public static ILocalUser localUser { get; } = new LocalUser();
    }

    // Java calls only happen on Android; here they are logged and do nothing.
    public class AndroidJavaObject : IDisposable
    {
        public string ClassName { get; private set; }
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        public void Call(string methodName, params object[] args) { Debug.Log("[AndroidJavaObject] " + ClassName + "." + methodName + " ignored"); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public void CallStatic(string methodName, params object[] args) { Debug.Log("[AndroidJavaClass] " + ClassName + "." + methodName + " ignored"); }
    }
}

namespace UnityEngine.EventSystems
{
    // Only imported by the scripts; nothing from it is used.
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.Rendering
{
    // Only imported by the scripts; nothing from it is used.
    public enum ShadowCastingMode { Off = 0, On = 1 }
}
