/*
 * Turns one '|'-separated line into a StaAVCDATA holding three Finess codes, an exit date, three
 * groups of six dependency values and the signature columns. The parser returns null for short
 * lines and for the header row, so a caller can feed every line of a file and skip the nulls.
 * Columns 4–21 fill the RHS1, RHS2 and RHS3 groups six at a time. Column 22 onward holds the
 * signatures.
 */
using QUATEVIA.UtilsLoTas;
using System;
using System.Collections.Generic;

namespace Quatevia.Lotas.Domaine
{
    public class StaAVCDATA
    {
        public string FinessPMSI { get; set; }
        public string FinessIPE { get; set; }
        public string FinessGEO { get; set; }
        public DateTime DateSortie { get; set; }

        public string RHS1_sign { get; set; }
        public string RHS1_habillag { get; set; }
        public string RHS1_deplacem { get; set; }
        public string RHS1_alimenta { get; set; }
        public string RHS1_continen { get; set; }
        public string RHS1_comporte { get; set; }
        public string RHS1_relation { get; set; }

        public string RHS2_sign { get; set; }
        public string RHS2_habillag { get; set; }
        public string RHS2_deplacem { get; set; }
        public string RHS2_alimenta { get; set; }
        public string RHS2_continen { get; set; }
        public string RHS2_comporte { get; set; }
        public string RHS2_relation { get; set; }

        public string RHS3_sign { get; set; }
        public string RHS3_habillag { get; set; }
        public string RHS3_deplacem { get; set; }
        public string RHS3_alimenta { get; set; }
        public string RHS3_continen { get; set; }
        public string RHS3_comporte { get; set; }
        public string RHS3_relation { get; set; }

        public List<string> List_RHS { get; set; }

        public static StaAVCDATA ParseLigneAvcSSR(string o)
        {
            var list_rhs = new List<string>();
            var lisColonnes = o.Split('|');
            // At least 24 columns are needed because index 23 is read directly; a 23-column line
            // returns null.
            if (lisColonnes.Length > 23)
            {
                // A first column of finess_pmsi marks the header row, which yields null.
                if (lisColonnes[0]== "finess_pmsi")
                {
                    return null;
                }
                // Keeps every non-blank column from index 22 on, in order. List_RHS therefore
                // drops blanks, such as the empty column left by a trailing '|'.
                for (int i = 22; i < lisColonnes.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(lisColonnes[i]))
                    {
                        list_rhs.Add(lisColonnes[i]);
                    }
                }
                // DateSortie reads column 3 as day in characters 0–1, month in 2–3 and year in
                // 4–7; a shorter or non-numeric value throws. RHS1_sign and RHS2_sign take columns
                // 22 and 23 as they are, while RHS3_sign is the last non-blank signature. With two
                // signatures, RHS3_sign equals RHS2_sign, and if all columns from 22 are blank,
                // indexing list_rhs throws.
                var item = new StaAVCDATA
                {
                    FinessPMSI = lisColonnes[0],
                    FinessIPE = lisColonnes[1],
                    FinessGEO = lisColonnes[2],
                    DateSortie = new DateTime(Convert.ToInt32(lisColonnes[3].Substring(4, 4)), Convert.ToInt32(lisColonnes[3].Substring(2, 2)), Convert.ToInt32(lisColonnes[3].Substring(0, 2))),
                    
                    RHS1_habillag = lisColonnes[4],
                    RHS1_deplacem = lisColonnes[5],
                    RHS1_alimenta = lisColonnes[6],
                    RHS1_continen = lisColonnes[7],
                    RHS1_comporte = lisColonnes[8],
                    RHS1_relation = lisColonnes[9],
                    
                    RHS2_habillag = lisColonnes[10],
                    RHS2_deplacem = lisColonnes[11],
                    RHS2_alimenta = lisColonnes[12],
                    RHS2_continen = lisColonnes[13],
                    RHS2_comporte = lisColonnes[14],
                    RHS2_relation = lisColonnes[15],
                    
                    RHS3_habillag = lisColonnes[16],
                    RHS3_deplacem = lisColonnes[17],
                    RHS3_alimenta = lisColonnes[18],
                    RHS3_continen = lisColonnes[19],
                    RHS3_comporte = lisColonnes[20],
                    RHS3_relation = lisColonnes[21],
                    
                    RHS1_sign = lisColonnes[22],
                    RHS2_sign = lisColonnes[23],
                    RHS3_sign = list_rhs[list_rhs.Count - 1],

                    List_RHS = list_rhs
                };
                return item;
            }
            return null;
        }
    }
}
