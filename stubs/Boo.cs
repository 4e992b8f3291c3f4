// A plain stand-in for Boo.Lang and UnityScript.Lang, not those libraries: the few helpers that
// scripts converted from UnityScript call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) => left + right;

		public static bool ToBool(object value) => Convert.ToBoolean(value);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value) => (int)value;

		public static float parseFloat(float value) => value;
	}
}
