using System;
using System.Globalization;

namespace QUATEVIA.UtilsLoTas
{
    /// <summary>
    /// Outils de conversion des champs lus dans les fichiers PMSI.
    /// </summary>
    public static class UtilsLoTas
    {
        /// <summary>
        /// Date rendue lorsqu'une date de début est absente ou illisible.
        /// </summary>
        public static readonly DateTime DATE_DEB_DEFAUT = new DateTime(1900, 1, 1);

        /// <summary>
        /// Date rendue lorsqu'une date de fin est absente ou illisible.
        /// </summary>
        public static readonly DateTime DATE_FIN_DEFAUT = new DateTime(2999, 12, 31);

        /// <summary>
        /// Convertit le texte dans le type demandé, ou rend la valeur par défaut s'il ne se convertit pas.
        /// </summary>
        public static T SafeConvert<T>(string valeur, T defaut)
        {
            try
            {
                // Trim on null throws, and any failure (null, bad format, overflow) returns
                // defaut. InvariantCulture means "1.5" parses regardless of machine locale.
                return (T)Convert.ChangeType(valeur.Trim(), typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaut;
            }
        }

        /// <summary>
        /// Lit une date écrite jjmmaaaa, ou rend la valeur par défaut.
        /// </summary>
        public static DateTime Parse2DateTimeOrDefault(string jjmmaaaa, DateTime defaut)
        {
            DateTime date;
            // Exactly eight digits with no spaces around them; null, padding or a nonexistent day
            // returns defaut.
            return DateTime.TryParseExact(jjmmaaaa, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : defaut;
        }

        /// <summary>
        /// Convertit le texte en entier, ou rend la valeur par défaut.
        /// </summary>
        public static int ConvertInteger(string valeur, int defaut)
        {
            // " 42 " gives 42; "4.2" or a value beyond int range gives defaut.
            return SafeConvert<int>(valeur, defaut);
        }
    }
}
