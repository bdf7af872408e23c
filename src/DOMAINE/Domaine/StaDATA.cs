/*
 * Reads one ';'-separated line into a StaDATA from its first three columns. Short lines and the
 * header row return null.
 */
using QUATEVIA.UtilsLoTas;
using System;

namespace Quatevia.Lotas.Domaine
{
    public class StaDATA
    {
        public string FinessPMSI { get; set; }
        public string FinessIPE { get; set; }

        public string SignatureSSR { get; set; }

        public static StaDATA ParseLigneAvcSSR(string o)
        {
            var lisColonnes = o.Split(';');
            // Three columns are enough, and any further columns are ignored.
            if (lisColonnes.Length > 2)
            {
                // The header row is recognised by a first column equal to finess.
                if (lisColonnes[0]== "finess")
                {
                    return null;
                }
                var item = new StaDATA
                {
                    FinessPMSI = lisColonnes[0],
                    FinessIPE = lisColonnes[1],
                    
                    SignatureSSR = lisColonnes[2],
                };
                return item;
            }
            return null;
        }
    }
}
