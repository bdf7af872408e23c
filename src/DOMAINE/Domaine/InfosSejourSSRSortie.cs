/*
 * Holds one stay's output record: identifiers, dates, dependency scores at entry and exit, and two
 * lists of CCAM and CSARR acts. The constructor creates both lists empty, so the two serialisers
 * work on a fresh instance. GetListCCAM and GetListCSARR flatten those lists into text, with '|'
 * between fields and ';' after every act.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Quatevia.Lotas.Domaine
{
    public class InfosSejourSSRSortie
    {
        public int NTas { get; set; }
        public string NumSequencielSejour { get; set; }
        public int NumSequencielRHS { get; set; }
        public string NumSejour { get; set; }
        public string GME { get; set; }
        public string NumAdministration { get; set; }
        public int TypeAVC { get; set; }
        public int DureeSejour { get; set; }

        public int Age { get; set; }
        public string Sexe { get; set; }
        public int TempsPresenceEffective { get; set; }
        public int TempsPresenceEffective90 { get; set; }
        public DateTime DateDebut { get; set; }
        public int SejourTermineAnneeTAS { get; set; }
        public DateTime DateSortie { get; set; }
        public DateTime DateLimiteAnalyse { get; set; }
        public int NbJoursPresenceEffectiveDurantSejour { get; set; }

        public int DepEntreeHabillage { get; set; }
        public int DepEntreeDeplacement { get; set; }
        public int DepEntreeAlimentation { get; set; }
        public int DepEntreeContinence { get; set; }
        public int DepEntreeComportement { get; set; }
        public int DepEntreeRelation { get; set; }


        public int DepSortieHabillage { get; set; }
        public int DepSortieDeplacement { get; set; }
        public int DepSortieAlimentation { get; set; }
        public int DepSortieContinence { get; set; }
        public int DepSortieComportement { get; set; }

        public int DepEntreeComportementRHS2 { get; set; }
        public int DepEntreeCommunicationRHS2 { get; set; }

        public int DepSortieRelation { get; set; }

        public List<ActeCCAM> ListeActesCCAM { get; set; }
        public List<ActeCSARR> ListeActesCSARR { get; set; }

        public string FinalitePprincipale { get; set; }
        public string ManifestationMorbide { get; set; }
        public string AffectionEtiologique { get; set; }
        public string ModeEntree { get; set; }
        public string Provenance { get; set; }
        public string ModeSortie { get; set; }
        public string Destination { get; set; }
        public string NumAnonyme { get; set; }

        /// <summary>
        /// Field separator inside one act and terminator after each act, shared by both
        /// serialisers.
        /// </summary>
        private string separateur1 = "|";
        private string separateur2 = ";";

        public InfosSejourSSRSortie()
        {
            ListeActesCCAM = new List<ActeCCAM>();
            ListeActesCSARR = new List<ActeCSARR>();
        }

        /// <summary>
        /// Each act becomes CodeCCAM|NombreRealisations|DateValiditéDeActeCompatibleAvecSemaine
        /// followed by ';', including after the last act. Two acts give "A|1|x;B|2|y;", and an
        /// empty list gives an empty string.
        /// </summary>
        public string GetListCCAM()
        {
            var str = new StringBuilder();
            foreach (var o in ListeActesCCAM)
            {
                str.Append(o.CodeCCAM);
                str.Append(separateur1);
                str.Append(o.NombreRealisations);
                str.Append(separateur1);
                str.Append(o.DateValiditéDeActeCompatibleAvecSemaine);
                str.Append(separateur2);
            }

            return str.ToString();
        }
        /// <summary>
        /// Writes eight fields per CSARR act in a fixed order, from CodePrincipal to
        /// CodeModulateurPatientN2, with ';' after each act. A consumer that splits on ';'
        /// therefore gets a trailing empty element.
        /// </summary>
        public string GetListCSARR()
        {
            var str = new StringBuilder();
            foreach (var o in ListeActesCSARR)
            {
                str.Append(o.CodePrincipal);
                str.Append(separateur1);
                str.Append(o.NombreRealisations);
                str.Append(separateur1);
                str.Append(o.DelaiDepuisEntreeDansUM);
                str.Append(separateur1);
                str.Append(o.CodeIntervenant);
                str.Append(separateur1);
                str.Append(o.CodeSupplementaireAppareillage);
                str.Append(separateur1);
                str.Append(o.CodeModulateurLieu);
                str.Append(separateur1);
                str.Append(o.CodeModulateurPatientN1);
                str.Append(separateur1);
                str.Append(o.CodeModulateurPatientN2);
                str.Append(separateur2);
            }

            return str.ToString();
        }

        /// <summary>
        /// Matches on NumSejour only; other fields are ignored.
        /// </summary>
        public bool VerifElemDansList(List<InfosSejourSSRSortie> listeInfo)
        {
            return listeInfo.Exists(o => o.NumSejour == this.NumSejour);
        }
    }
}
