// Stand-in for the Unity.Linq extension methods (namespace Unity.Linq): only the two that
// Departator calls, handing the work on to System.Linq.
using System;
using System.Collections.Generic;

namespace Unity.Linq
{
	public static class LinqExtensions
	{
		/// <summary>
		/// The smallest key that selector gives for an element (the key, not the element). Throws
		/// on an empty sequence.
		/// </summary>
		public static int Min<T>(this IEnumerable<T> source, Func<T, int> selector)
		{
			return System.Linq.Enumerable.Min(source, selector);
		}

		/// <summary>
		/// True when at least one element matches; false on an empty sequence.
		/// </summary>
		public static bool Some<T>(this IEnumerable<T> source, Func<T, bool> predicate)
		{
			return System.Linq.Enumerable.Any(source, predicate);
		}
	}
}
