// Stand-in for Boo.Lang, UnityScript's runtime that the Unity engine ships: only the string joining
// that the converted scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
