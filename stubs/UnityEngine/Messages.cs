// Stand-in for Unity: how the engine finds and calls script messages (Awake, Update, ...) by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Finds message methods by name (private ones of base classes too) and calls them as Unity does.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string), MethodInfo> _cache = new Dictionary<(Type, string), MethodInfo>();
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo Find(Type type, string name)
        {
            if (_cache.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo x in t.GetMethods(Flags))
                    if (x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition) { m = x; break; }
            return _cache[(type, name)] = m;
        }

        /// <summary>Calls the method if the script has it; an exception is logged and the frame goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null || mb.destroyed) return null;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                return m.Invoke(mb, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
    }
}
