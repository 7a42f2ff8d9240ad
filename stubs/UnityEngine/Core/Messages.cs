// Stand-in for UnityEngine: finds and sends the engine's messages (Awake, Update …) to scripts by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();

		// The most-derived declaration of a method of that name (public or not) below MonoBehaviour.
		internal static MethodInfo Find (Type type, string name)
		{
			var key = new KeyValuePair<Type, string> (type, name);
			MethodInfo found;
			lock (cache) {
				if (cache.TryGetValue (key, out found)) return found;
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; found == null && t != null && t != typeof (MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods (flags))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters ().Length <= 1) { found = m; break; }
				cache[key] = found;
			}
			return found;
		}

		internal static object Send (MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Find (target.GetType (), name);
			if (m == null) return null;
			int n = m.GetParameters ().Length;
			try {
				return m.Invoke (target, n == 0 ? null : (args != null && args.Length == n ? args : new object[n]));
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException ?? e);
			}
			return null;
		}
	}
}
