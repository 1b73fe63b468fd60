// Stand-in for the Boo runtime helpers that scripts converted from UnityScript call (Boo.Lang is not
// served by NuGet): string concatenation and equality of boxed values.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);
		}

		/// Numbers compare by value whatever their boxed type; anything else by Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		static bool IsNumber(object o)
		{
			return o is int || o is float || o is double || o is long || o is short || o is byte;
		}
	}
}
