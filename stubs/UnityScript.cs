// Stand-in for UnityScript.Lang.UnityBuiltins: parseInt, which turns typed text into a whole
// number (blanks around it allowed; anything else is a FormatException, as int.Parse gives).
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
