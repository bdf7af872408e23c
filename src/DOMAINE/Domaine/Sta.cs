/*
 * Cuts one STA line of at least 59 characters into FINESS, stay and RHS numbers, trimming only the
 * RHS number, plus three signature zones. SignatureSta repeats everything from offset 26 to the
 * end. On a 59-character line it is the 33 characters of the three signatures joined.
 */
using System;

namespace Quatevia.Lotas.Domaine
{
    public class Sta
    {
        public string Finess { get; set; }
        public string NumSequencielSejour { get; set; }
        public string NumSequencielRhs { get; set; }
        public string SignatureFG { get; set; }
        public string SignatureRHS { get; set; }
        public string SignatureControle { get; set; }
        public string SignatureSta { get; set; }

        public static Sta Parse(string o)
        {
            if (o.Length >= 59)
            {
                return new Sta { Finess = o.Substring(0, 9), NumSequencielSejour = o.Substring(15, 7), NumSequencielRhs = o.Substring(22, 3).Trim(), SignatureFG = o.Substring(26, 5), SignatureRHS = o.Substring(31, 20), SignatureControle = o.Substring(51, 8), SignatureSta = o.Substring(26) };
            }
            return null;
        }
        
    }
}
