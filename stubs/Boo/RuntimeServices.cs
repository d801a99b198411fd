// Stand-in for Boo.Lang.Runtime.RuntimeServices: the operators that decompiled UnityScript calls
// (string concatenation with + and the == that Boo uses for untyped values).
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static string op_Addition(object lhs, string rhs) => lhs + rhs;

        // A destroyed Unity object equals null, as its own Equals says.
        public static bool EqualityOperator(object lhs, object rhs) =>
            ReferenceEquals(lhs, rhs) || (lhs == null ? rhs.Equals(null) : lhs.Equals(rhs));
    }
}
