// A plain stand-in for UnityScript.Lang, not that library: the one helper that the scripts
// converted from UnityScript call.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value) => (int)value;
	}
}
