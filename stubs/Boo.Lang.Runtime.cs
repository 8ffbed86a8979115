// Stand-in for Boo.Lang's RuntimeServices (not served by NuGet here): the three helpers that the
// scripts, compiled from UnityScript, call for casts, string joins and loose equality.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type type)
        {
            return value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
        }

        public static string op_Addition(string left, object right)
        {
            return left + right;
        }

        public static bool EqualityOperator(object left, object right)
        {
            return Equals(left, right);
        }
    }
}
