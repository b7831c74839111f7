/*
 * Stand-in for the host's localizer (Common.Localizer.Helpers): no translations ship, so a key
 * translates to itself.
 */
namespace Common.Localizer.Helpers
{
    public static class TranslatorExtension
    {
        public static string Translate(this string key)
        {
            return key;
        }
    }
}
