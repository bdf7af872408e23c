/*
 * Carries one stay's data as public fields and properties, with an optional StaAVCDATA attached
 * through staAVCDATA. Its only behaviour is a membership test by NumSejour.
 */
using System;
using System.Collections.Generic;

namespace Quatevia.Lotas.Domaine
{
    public class InfosSejourSSR
    {
        public int NTas;
        public string NumSequencielSejour;
        public int NumSequencielRHS;
        public string NumSejour;
        public string NumAdministration;

        public string ModeEntree;
        public string Provenance;

        public string ModeSortie;
        public string Destination;

        public DateTime DateEntree;
        public DateTime DateSortie;
        public int DureeSejour;

        public string GMD;
        public int Age;
        public string Sexe;
        public bool SoinsPalliatifs;

        public string FinalitePprincipale { get; set; }
        public string ManifestationMorbide { get; set; }
        public string AffectionEtiologique { get; set; }

        public string NumAnonyme;

        public int DureeSejourTotal;

        public StaAVCDATA staAVCDATA { get; set; }

        /// <summary>
        /// True when any entry in the list has an equal NumSejour string, so two null values also
        /// match. A null list throws.
        /// </summary>
        public bool VerifElemDansList(List<InfosSejourSSR> listeInfo)
        {
            return listeInfo.Exists(o => o.NumSejour == this.NumSejour);
        }
    }
}
