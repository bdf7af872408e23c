/*
 * Builds an Ano record from one fixed-width text line. Each parser first checks the exact line
 * length (1090 characters, or 933 for Parse2018) and returns null otherwise. It then cuts fixed
 * slices for the stay sequence number, the entry and exit dates and a 9-character return code.
 * Dates go through UtilsLoTas.Parse2DateTimeOrDefault with separate default values for entry and
 * exit, and the stay length is derived from both. The two index variants also return null unless
 * the line's sequence number appears in the index the caller passes in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    public class Ano
    {
        public static string[] ListSeq = new[] { "0000194", "0000269", "0000378", "0000572", "0000654" };
        public static string[] ListPat = new[] { "9EKHFBQB5BG464R9D", "1QA3WQSNJ6BC2M78D", "RZCBSGNC6JMAZ2MXD", "HSNQ6C3UB7YY0X9BD", "0D60PF0KCS0F7KM3D" };

        public string NumSequencielSejour { get; set; }
        public DateTime DateEntreeSejour { get; set; }
        public int DateEntreeSejourAnnee { get; set; }
        public DateTime DateSortieSejour { get; set; }
        public int DelaiSejour { get; set; }
        public string CodeRetour { get; set; } // 9c

        /// <summary>
        /// Reads the layout where the sequence number sits at offsets 69–75 and the year at 63–66,
        /// with entry and exit dates back to back at 76–83 and 84–91. o must not be null, because
        /// its Length is read first; 2999 is the fallback passed to SafeConvert for the year.
        /// </summary>
        public static Ano Parse(string o)
        {
            if (o.Length == 1090)
            {
                var date_entree = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(76, 8), UtilsLoTas.DATE_DEB_DEFAUT);
                var date_sortie = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(81 + 3, 8), UtilsLoTas.DATE_FIN_DEFAUT);
                // DelaiSejour counts both end days: an exit two days after entry gives 2 + 1 = 3,
                // and a same-day stay gives 1. It is -1 when either date took its default value or
                // entry is later than exit.
                return new Ano
                {
                    NumSequencielSejour = o.Substring(69, 7),
                    DateEntreeSejour = date_entree,
                    DateEntreeSejourAnnee = UtilsLoTas.SafeConvert<int>(o.Substring(63, 4), 2999),
                    DateSortieSejour = date_sortie,
                    DelaiSejour = (date_entree == UtilsLoTas.DATE_DEB_DEFAUT || date_sortie == UtilsLoTas.DATE_FIN_DEFAUT || date_entree > date_sortie) ? -1 : (date_sortie - date_entree).Days + 1,
                    CodeRetour = o.Substring(12 + 9, 9)
                };
            }
            return null;
        }

        /// <summary>
        /// Uses Hashtable.ContainsKey for membership, so the keys must be the same 7-character
        /// strings found at offsets 161–167 (153 + 8). A line whose number is absent gives null,
        /// and DateEntreeSejourAnnee is never set here, so it stays 0.
        /// </summary>
        public static Ano ParseAnoHashtableIndex(Hashtable lisIndex, string o)
        {
            if (o.Length == 1090)
            {
                if (!lisIndex.ContainsKey(o.Substring(153 + 8, 7)))
                {
                    return null;
                }
                // Entry date at 171–178 and exit date at 179–186 follow directly after the
                // sequence number.
                var date_entree = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(163 + 8, 8), UtilsLoTas.DATE_DEB_DEFAUT);
                var date_sortie = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(171 + 8, 8), UtilsLoTas.DATE_FIN_DEFAUT);
                return new Ano
                {
                    NumSequencielSejour = o.Substring(153 + 8, 7),
                    DateEntreeSejour = date_entree,
                    DateSortieSejour = date_sortie,
                    DelaiSejour = (date_entree == UtilsLoTas.DATE_DEB_DEFAUT || date_sortie == UtilsLoTas.DATE_FIN_DEFAUT || date_entree > date_sortie) ? -1 : (date_sortie - date_entree).Days + 1,
                    CodeRetour = o.Substring(49 + 4, 9)
                };
            }
            return null;
        }

        /// <summary>
        /// Gives the same result as ParseAnoHashtableIndex, but finds the number by a linear scan
        /// of the list using ordinal string equality, stopping at the first match. Each line costs
        /// one pass over the list.
        /// </summary>
        public static Ano ParseAnoIndex(List<string> lisIndex, string o)
        {
            if (o.Length == 1090)
            {
                bool found_num = false;
                foreach (string num_seq in lisIndex)
                {
                    if (num_seq == o.Substring(153 + 8, 7))
                    {
                        found_num = true;
                        break;
                    }
                }
                if (!found_num)
                {
                    return null;
                }
                var date_entree = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(163 + 8, 8), UtilsLoTas.DATE_DEB_DEFAUT);
                var date_sortie = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(171 + 8, 8), UtilsLoTas.DATE_FIN_DEFAUT);
                return new Ano
                {
                    NumSequencielSejour = o.Substring(153 + 8, 7),
                    DateEntreeSejour = date_entree,
                    DateSortieSejour = date_sortie,
                    DelaiSejour = (date_entree == UtilsLoTas.DATE_DEB_DEFAUT || date_sortie == UtilsLoTas.DATE_FIN_DEFAUT || date_entree > date_sortie) ? -1 : (date_sortie - date_entree).Days + 1,
                    CodeRetour = o.Substring(49 + 4, 9)
                };
            }
            return null;
        }

        /// <summary>
        /// Parses the shorter 933-character layout: sequence at 101–107, entry date at 111–118,
        /// exit date at 119–126 and return code at 53–61, with the same DelaiSejour rule.
        /// DateEntreeSejourAnnee stays 0.
        /// </summary>
        public static Ano Parse2018(string o)
        {
            if (o.Length == 933)
            {
                var date_entree = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(103 + 8, 8), UtilsLoTas.DATE_DEB_DEFAUT);
                var date_sortie = UtilsLoTas.Parse2DateTimeOrDefault(o.Substring(111 + 8, 8), UtilsLoTas.DATE_FIN_DEFAUT);
                return new Ano
                {
                    NumSequencielSejour = o.Substring(93 + 8, 7),
                    DateEntreeSejour = date_entree,
                    DateSortieSejour = date_sortie,
                    DelaiSejour = (date_entree == UtilsLoTas.DATE_DEB_DEFAUT || date_sortie == UtilsLoTas.DATE_FIN_DEFAUT || date_entree > date_sortie) ? -1 : (date_sortie - date_entree).Days + 1,
                    CodeRetour = o.Substring(49 + 4, 9)
                };
            }
            return null;
        }
    }
}
