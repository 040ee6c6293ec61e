using System;
using System.Collections.Generic;

namespace Talrelor.UI.Plotting
{
	/// <summary>
	/// A class for creating pairs (2-Tuples) of objects with
	/// strongly-typed components. This class is a lot like KeyValuePair but
	/// doesn't suggest the notion of key and value.
	/// </summary>
	/// <remarks>
	/// The type-name parameters are specified such that their
	/// types will be naturally inferred from those of the constructor's args.
	/// The ability to type the arguments of a call means that the often-used
	/// 2-tuples can be made with one short line of code, and no casts.
	/// </remarks>
	public static class Tuple
	{
		/// <summary>
		/// Tuple factory.
		/// </summary>
		/// <typeparam name="T1">First component type.</typeparam>
		/// <typeparam name="T2">Secont component type.</typeparam>
		/// <param name="first">First Item</param>
		/// <param name="second">Second Item</param>
		/// <returns>2-tuple</returns>
		public static Tuple<T1,T2> New<T1, T2>(T1 first, T2 second)
		{
			// Type arguments are inferred from the arguments, so a pair needs no casts or explicit
			// type names.
			return new Tuple<T1,T2>(first, second);
		}

		/// <summary>
		/// Builds the same pair as New, so callers can use either name.
		/// </summary>
		public static Tuple<T1, T2> Create<T1, T2>(T1 first, T2 second)
		{
			return new Tuple<T1, T2>(first, second);
		}
	}
}
