/*
 * Reads the stay-level fields of one fixed-width SHA line into a Sha object. All three parsers
 * share one layout and a minimum length of 45 characters, and return null for shorter lines. Two
 * of them also return null unless the seven-character stay number at offset 15 is in the caller's
 * index. That index is either a list scanned in order or a Hashtable whose keys are looked up.
 */
using System.Collections;
using System.Collections.Generic;
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    public class Sha
    {
        #region accesseurs
        public string NumSequencielSejour { get; set; }
        public string TypeSuite { get; set; }
        public string TypeHospitalisation { get; set; }
        public string ModeEntree { get; set; }
        public string ModeSortie { get; set; }
        public string Provenance { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// Parsed from four characters at offset 23 through UtilsLoTas.ConvertInteger with fallback
        /// 0. All other fields stay raw one-character strings.
        /// </summary>
        public int DureeSejour { get; set; }
        #endregion

        /// <summary>
        /// Searches lisIndex linearly, so each line costs up to one pass over the list, and
        /// matching is exact, padding included.
        /// </summary>
        public static Sha Parse(List<string> lisIndex, string o)
        {
            // The fields read end at offset 35, yet 45 characters are required, so a line of 36 to
            // 44 characters is also rejected.
            if (o.Length >= 45)
            {
                bool blTrouveIndex = false;
                foreach (string sIndex in lisIndex)
                {
                    if (sIndex == o.Substring(15, 7))
                    {
                        blTrouveIndex = true;
                        break;
                    }
                }
                if (!blTrouveIndex)
                {
                    return null;
                }
                return new Sha
                {
                    NumSequencielSejour = o.Substring(15, 7),
                    TypeSuite = o.Substring(22, 1),
                    DureeSejour = UtilsLoTas.ConvertInteger(o.Substring(23, 4), 0),
                    TypeHospitalisation = o.Substring(35, 1),
                    ModeEntree = o.Substring(31, 1),
                    Provenance = o.Substring(32, 1),
                    ModeSortie = o.Substring(33, 1),
                    Destination = o.Substring(34, 1),
                };
            }
            return null;
        }

        public static Sha ParseHashtable(Hashtable lisIndex, string o)
        {
            if (o.Length >= 45)
            {
                // Only key presence matters. Values stored in the Hashtable are ignored.
                if (!lisIndex.ContainsKey(o.Substring(15, 7)))
                {
                    return null;
                }
                return new Sha
                {
                    NumSequencielSejour = o.Substring(15, 7),
                    TypeSuite = o.Substring(22, 1),
                    DureeSejour = UtilsLoTas.ConvertInteger(o.Substring(23, 4), 0),
                    TypeHospitalisation = o.Substring(35, 1),
                    ModeEntree = o.Substring(31, 1),
                    Provenance = o.Substring(32, 1),
                    ModeSortie = o.Substring(33, 1),
                    Destination = o.Substring(34, 1),
                };
            }
            return null;
        }

        /// <summary>
        /// Unfiltered variant: every line of at least 45 characters produces a Sha.
        /// </summary>
        public static Sha Parse(string o)
        {
            if (o.Length >= 45)
            {
                return new Sha
                {
                    NumSequencielSejour = o.Substring(15, 7),
                    TypeSuite = o.Substring(22, 1),
                    DureeSejour = UtilsLoTas.ConvertInteger(o.Substring(23, 4), 0),
                    TypeHospitalisation = o.Substring(35, 1),
                    ModeEntree = o.Substring(31, 1),
                    Provenance = o.Substring(32, 1),
                    ModeSortie = o.Substring(33, 1),
                    Destination = o.Substring(34, 1),
                };
            }
            return null;
        }
    }
}
