// Stand-in for UnityScript's runtime helpers that converted scripts call: late-bound member reads
// and string length.
using System.Reflection;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// Reads a public property or field of the object by name.
		public static object GetProperty(object target, string name)
		{
			PropertyInfo p = target.GetType().GetProperty(name);
			if (p != null) return p.GetValue(target, null);
			return target.GetType().GetField(name).GetValue(target);
		}
	}

	public static class Extensions
	{
		public static int get_length(string s) { return s.Length; }
	}
}
