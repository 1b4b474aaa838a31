// Stand-ins for the two Boo and UnityScript runtime helpers that the game's scripts call (neither runtime
// is available here).
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The whole part, dropping the fraction.</summary>
        public static int parseInt(float value) => (int)value;
    }
}
