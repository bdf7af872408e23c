/*
 * Parses one TRA line only when it is exactly 53 characters long, and returns null otherwise.
 * Positions 37 to 52 are not read, NumSejour is trimmed, and an unreadable RHS number gets -1.
 */
using System;
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    public class Tra
    {
        public string NumSequenceSejour { get; set; }
        public string NumSejour { get; set; }
        public int NumSequenceRhs { get; set; }
        public string NumAdministration { get; set; }


        public static Tra Parse(string o)
        {
            if (o.Length == 53)
            {
                return new Tra { NumSequenceSejour = o.Substring(0, 7), NumSejour = o.Substring(7, 7).Trim(), NumSequenceRhs = UtilsLoTas.SafeConvert<int>(o.Substring(14, 3), -1), NumAdministration = o.Substring(17, 20) };
            }
            return null;
        }
    }
}
