/*
 * Looks up localized strings in the main form's resource manager.
 */
using Jalvatia.Fendaza;
using System.Globalization;
using System.Text;

namespace Jalvatia.Utils
{
    public static class LanguageUtil
    {
        /// <summary>
        /// Needs MainForm.Instance set and uses its current culture; the method below builds a
        /// specific culture from a name instead.
        /// </summary>
        public static string GetStringLanguage(string resName)
        {
            return MainForm.Instance.res_man.GetString(resName, MainForm.Instance.cul);
        }

        public static string GetStringLanguageByCulName(string resName, string culName)
        {
            CultureInfo culture = CultureInfo.CreateSpecificCulture(culName);
            return MainForm.Instance.res_man.GetString(resName, culture);
        }

    }
}
