// Stand-in for the event messages NGUI sends (not rebuilt): calls a method by name on every MonoBehaviour of a GameObject, no receiver required.
using System;
using System.Reflection;
using UnityEngine;

internal static class NGUIMessages
{
    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // Like SendMessage with DontRequireReceiver: a method taking the argument's type gets it, a
    // method with no parameter is called without it. Inactive GameObjects get nothing.
    public static void Send(GameObject go, string method, object arg)
    {
        if (go == null || !go.activeInHierarchy) return;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            if (mb == null) continue;
            MethodInfo m = Find(mb.GetType(), method, arg);
            if (m == null) continue;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    static MethodInfo Find(Type type, string name, object arg)
    {
        MethodInfo none = null;
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
            {
                if (m.Name != name) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                if (ps.Length == 0 && none == null) none = m;
            }
        }
        return none;
    }
}
