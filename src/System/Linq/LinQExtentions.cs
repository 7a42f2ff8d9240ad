/*
 * Adds DoForEach, which runs an action on each element in enumeration order.
 */
using System.Collections.Generic;

namespace System.Linq
{
	static class LinQExtentions
	{
		public static void DoForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (var v in source)
				action(v);
		}
	}
}
