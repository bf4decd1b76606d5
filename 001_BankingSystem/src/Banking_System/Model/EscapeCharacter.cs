using System.Globalization;
using System.Text.RegularExpressions;

namespace Banking_System.Model
{
    /// <summary>
    /// Reads a number out of typed or formatted text, e.g. "1,234,567" or "12 months"; text with no
    /// digit gives 0.
    /// </summary>
    public static class EscapeCharacter
    {
        public static long Long(string value)
        {
            string digits = Regex.Replace(value, "[^0-9]", "");
            return digits == "" ? 0 : long.Parse(digits);
        }

        public static int Integer(string value)
        {
            string digits = Regex.Replace(value, "[^0-9]", "");
            return digits == "" ? 0 : int.Parse(digits);
        }

        public static double Double(string value)
        {
            string digits = Regex.Replace(value, "[^0-9.]", "");
            return Regex.IsMatch(digits, "[0-9]") ? double.Parse(digits, CultureInfo.InvariantCulture) : 0;
        }
    }
}
