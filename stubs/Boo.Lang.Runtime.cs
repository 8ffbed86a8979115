// Stand-in for Boo.Lang's RuntimeServices (not served by NuGet here): the loose equality that the
// weight form, compiled from UnityScript, calls.

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object left, object right)
        {
            return Equals(left, right);
        }
    }
}
