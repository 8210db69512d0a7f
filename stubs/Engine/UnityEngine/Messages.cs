// Stand-in for Unity's script messages (engine not rebuilt): finds Awake, Update, ... by name through reflection, private or public, inherited too.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // [0] = the method taking no argument, [1] = the method taking one argument (most derived first).
        static MethodInfo[] Lookup(Type type, string name)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
                found = new MethodInfo[2];
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (n < 2 && found[n] == null) found[n] = m;
                    }
                }
                s_Cache[(type, name)] = found;
                return found;
            }
        }

        internal static bool Has(Type type, string name)
        {
            return Lookup(type, name)[0] != null;
        }

        // A script message (Awake, Update, ..., or an Invoke target): only a method without parameters is called.
        internal static object Message(MonoBehaviour target, string name)
        {
            MethodInfo method = Lookup(target.GetType(), name)[0];
            return method == null ? null : Invoke(target, method, null);
        }

        // Calls the method by name; exceptions are logged as Unity does. Returns what the method returned.
        internal static object Send(MonoBehaviour target, string name, object value)
        {
            return Call(target, name, value, false);
        }

        internal static object Call(MonoBehaviour target, string name, object value, bool preferArgument)
        {
            MethodInfo[] m = Lookup(target.GetType(), name);
            MethodInfo method = value != null && m[1] != null ? m[1] : (m[0] ?? m[1]);
            if (method == null)
            {
                if (preferArgument) Debug.LogError("Coroutine '" + name + "' couldn't be started: no such method on " + target.GetType().Name);
                return null;
            }
            return Invoke(target, method, method.GetParameters().Length == 0 ? null : new object[] { value });
        }

        static object Invoke(MonoBehaviour target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
                return null;
            }
        }
    }
}
