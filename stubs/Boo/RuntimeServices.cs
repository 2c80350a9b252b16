// Stand-in for the Boo runtime (Boo.Lang.dll), which no registry serves: the two operations that the
// decompiled scripts call, string concatenation and equality.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, int rhs) => lhs + rhs;

        public static string op_Addition(int lhs, string rhs) => lhs + rhs;

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        public static bool EqualityOperator(object lhs, object rhs) => lhs == null ? rhs == null : lhs.Equals(rhs);
    }
}
