/*
 * HasVal is true only when a string has a non-whitespace character.
 */
namespace VelraTro.Model
{
    public static class StringExtensions
    {
        public static bool HasVal(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
