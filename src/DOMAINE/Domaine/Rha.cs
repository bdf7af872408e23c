/*
 * Turns one fixed-width RHA text line into a Rha object, with nested lists of diagnosis codes and
 * of CSARR and CCAM acts. The four full parsers share the same steps but read the fixed fields at
 * different offsets. Three of them first filter the line on a nine-character FINESS zone, and two
 * also on a seven-character stay number looked up in a caller-supplied index. They return null
 * when the line is rejected or shorter than positionDernierChampFixe. After the fixed fields,
 * counts read from the line size a tail of diagnoses, then CSARR acts, then CCAM acts, each cut at
 * computed offsets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    /// <summary>
    /// Représente une ligne du fichier RHA.
    /// </summary>
    public class Rha
    {
        /// <summary>
        /// Accesseurs
        /// </summary>
        public string NumSequencielSejour { get; set; }
        /// <summary>
        /// The parsers pass -1 as the SafeConvert fallback for NumSequenceRhs, Anterior and Age,
        /// and 0 for the dependency items and TypeHospitalisation.
        /// </summary>
        public int NumSequenceRhs { get; set; }
        public int Anterior { get; set; }
        public string Gmd { get; set; }
        public string CodeRetour { get; set; }
        public int Age { get; set; }
        public string Sexe { get; set; }
        /// <summary>
        /// True only when the character at the matching position is exactly '1'. Any other
        /// character, blank included, gives false.
        /// </summary>
        public bool SemaineDebut { get; set; }
        public bool SemaineFin { get; set; }
        public int DepHabillage { get; set; }
        public int DepDeplacement { get; set; }
        public int DepAlimentation { get; set; }
        public int DepContinence { get; set; }
        public int DepComportement { get; set; }
        public int DepRelation { get; set; }
        /// <summary>
        /// Keeps the raw five-character flag string. NbJourneesHorsWE holds the number of '1' flags
        /// in it, as computed by ReturnNbJourneesPresList.
        /// </summary>
        public string JourneesHorsWE { get; set; }
        public int NbJourneesHorsWE { get; set; }
        public string AffectionEtiologique { get; set; }
        public List<string> ListeDAS { get; set; }
        public List<ActeCCAM> ListeActesCCAM { get; set; }
        public List<ActeCSARR> ListeActesCSARR { get; set; }
        public string ModeSortie { get; set; }
        /// <summary>
        /// Each parser recomputes this sum of the six Dep* values after reading them. For example,
        /// items 2, 3, 1, 4, 2, 3 give 15.
        /// </summary>
        public int ScoreDependance { get; set; }
        public int TypeHospitalisation { get; set; }
        public string FinalitePprincipale { get; set; }
        public string ManifestationMorbide { get; set; }
        /// <summary>
        /// Filled only by ParseFinessGeo. The other parsers use the FINESS zone only as a filter
        /// and leave this null.
        /// </summary>
        public string FinessGeo { get; set; }

        /// <summary>
        /// Serves two roles. It is the minimum line length every full parser requires, and the
        /// offset where the variable tail starts, so the first diagnosis code is read at 208 in all
        /// four layouts. It is a mutable static shared by every call.
        /// </summary>
        private static int positionDernierChampFixe = 208;

        /// <summary>
        /// Crée une instance de la classe Rha à partir d'une ligne du RHA, extrait toutes les informations.
        /// </summary>
        /// <param name="o">Ligne du fichier RHA</param>
        /// <returns></returns>
        public static Rha Parse(string o)
        {
            // Only the fixed part is checked. A line whose counts point past its end makes
            // Substring throw ArgumentOutOfRangeException instead of returning null.
            if (o.Length >= positionDernierChampFixe)
            {
                Rha result = new Rha();
                result.NumSequencielSejour = o.Substring(63, 7);
                result.NumSequenceRhs = UtilsLoTas.SafeConvert<int>(o.Substring(70, 3), -1);
                result.Anterior = UtilsLoTas.SafeConvert<int>(o.Substring(82, 4), -1);
                result.Gmd = o.Substring(29, 6);
                result.CodeRetour = o.Substring(35, 4);
                result.Age = UtilsLoTas.SafeConvert<int>(o.Substring(73, 3), -1);
                // Only '1' maps to "m". Every other character, blank included, gives "f".
                result.Sexe = o.Substring(76, 1) == "1" ? "m" : "f";
                result.ModeSortie = o.Substring(107, 1);
                result.SemaineDebut = o.Substring(109, 1) == "1";
                result.SemaineFin = o.Substring(110, 1) == "1";
                result.FinalitePprincipale = o.Substring(132, 6);
                result.ManifestationMorbide = o.Substring(138, 6);
                result.AffectionEtiologique = o.Substring(144, 6);
                result.DepHabillage = UtilsLoTas.SafeConvert<int>(o.Substring(150, 1), 0);
                result.DepDeplacement = UtilsLoTas.SafeConvert<int>(o.Substring(151, 1), 0);
                result.DepAlimentation = UtilsLoTas.SafeConvert<int>(o.Substring(152, 1), 0);
                result.DepContinence = UtilsLoTas.SafeConvert<int>(o.Substring(153, 1), 0);
                result.DepComportement = UtilsLoTas.SafeConvert<int>(o.Substring(154, 1), 0);
                result.DepRelation = UtilsLoTas.SafeConvert<int>(o.Substring(155, 1), 0);
                result.TypeHospitalisation = UtilsLoTas.SafeConvert<int>(o.Substring(92, 1), 0);
                // The score is computed only after all six items are set.
                result.ScoreDependance = result.DepHabillage + result.DepDeplacement + result.DepAlimentation + result.DepContinence + result.DepComportement + result.DepRelation;
                result.JourneesHorsWE = o.Substring(121, 5);
                // Uses the same five characters as JourneesHorsWE. ReturnNbJourneesPresList
                // indexes positions 0 to 4 of this slice.
                result.NbJourneesHorsWE = ReturnNbJourneesPresList(o.Substring(121, 5));
                // Unlike the two act counts below, a blank DAS count is not mapped to 0, so
                // Convert.ToInt32 throws FormatException on it.
                int nbDAS = Convert.ToInt32(o.Substring(156, 2));
                result.ListeDAS = new List<string>();
                for (int i = 0; i < nbDAS; i++)
                {
                    // Diagnosis codes are six characters each, packed from offset 208. With nbDAS
                    // = 3 they are read at 208, 214 and 220.
                    result.ListeDAS.Add(o.Substring(positionDernierChampFixe + i * 6, 6));
                }
                // A blank three-character count becomes "0" and so yields no CSARR acts. Any other
                // non-numeric text still throws FormatException.
                int nbCSARR = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(158, 3)) ? "0" : o.Substring(158, 3));
                result.ListeActesCSARR = new List<ActeCSARR>();
                for (int i = 0; i < nbCSARR; i++)
                {
                    // CSARR acts follow the diagnoses, 33 characters each. With nbDAS = 2, the
                    // first act spans 220 to 252 and the second starts at 253.
                    result.ListeActesCSARR.Add(CreateActeCSARR(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (i * 33), 33)));
                }
                int nbCCAM = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(161, 2)) ? "0" : o.Substring(161, 2));
                result.ListeActesCCAM = new List<ActeCCAM>();
                for (int i = 0; i < nbCCAM; i++)
                {
                    // CCAM acts come last, 19 characters each, after both earlier blocks. With
                    // nbDAS = 2 and nbCSARR = 1, the first starts at 208 + 12 + 33 = 253. Changing
                    // a block size means changing the same sum in every parser.
                    result.ListeActesCCAM.Add(CreateActeCCAM(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (nbCSARR * 33) + (i * 19), 19)));
                }
                return result;
            }
            // Lines shorter than the fixed part yield null rather than an exception, so callers
            // must check the result.
            return null;
        }

        /// <summary>
        /// Crée une instance de la classe Rha à partir d'une ligne du RHA, extrait toutes les informations.
        /// </summary>
        /// <param name="o">Ligne du fichier RHA</param>
        /// <returns></returns>
        public static Rha ParseIndexHashtableFinessGeo(string sFinessGeo, Hashtable lisIndex, string o)
        {
            // This layout places the fixed fields further right: stay number at 66, FINESS at 111,
            // and counts at 177, 179 and 182. The tail still starts at 208.
            if (o.Length >= positionDernierChampFixe)
            {
                // Lines from any other geographic FINESS are dropped before any field is read. The
                // comparison is exact, so padding must match sFinessGeo.
                if (o.Substring(111, 9) != sFinessGeo)
                {
                    return null;
                }

                // Only the keys of lisIndex matter. The line is kept when its seven-character stay
                // number is a key, whatever value is stored with it. This is a hash lookup, unlike
                // the list scan in ParseIndexFinessGeo.
                if (!lisIndex.ContainsKey(o.Substring(66, 7)))
                {
                    return null;
                }

                Rha result = new Rha();
                result.NumSequencielSejour = o.Substring(66, 7);
                result.NumSequenceRhs = UtilsLoTas.SafeConvert<int>(o.Substring(73, 3), -1);
                result.Anterior = UtilsLoTas.SafeConvert<int>(o.Substring(93, 4), -1);
                result.Gmd = o.Substring(30, 7);
                result.CodeRetour = o.Substring(37, 4);
                result.Age = UtilsLoTas.SafeConvert<int>(o.Substring(76, 3), -1);
                if (result.Age == -1)
                {
                    Console.WriteLine("test");
                }
                result.Sexe = o.Substring(82, 1) == "1" ? "m" : "f";
                result.ModeSortie = o.Substring(122, 1);
                result.SemaineDebut = o.Substring(130, 1) == "1";
                result.SemaineFin = o.Substring(131, 1) == "1";
                result.FinalitePprincipale = o.Substring(153, 6);
                result.ManifestationMorbide = o.Substring(159, 6);
                result.AffectionEtiologique = o.Substring(165, 6);
                result.DepHabillage = UtilsLoTas.SafeConvert<int>(o.Substring(171, 1), 0);
                result.DepDeplacement = UtilsLoTas.SafeConvert<int>(o.Substring(172, 1), 0);
                result.DepAlimentation = UtilsLoTas.SafeConvert<int>(o.Substring(173, 1), 0);
                result.DepContinence = UtilsLoTas.SafeConvert<int>(o.Substring(174, 1), 0);
                result.DepComportement = UtilsLoTas.SafeConvert<int>(o.Substring(175, 1), 0);
                result.DepRelation = UtilsLoTas.SafeConvert<int>(o.Substring(176, 1), 0);
                result.TypeHospitalisation = UtilsLoTas.SafeConvert<int>(o.Substring(103, 1), 0);
                result.ScoreDependance = result.DepHabillage + result.DepDeplacement + result.DepAlimentation + result.DepContinence + result.DepComportement + result.DepRelation;
                result.JourneesHorsWE = o.Substring(142, 5);
                result.NbJourneesHorsWE = ReturnNbJourneesPresList(o.Substring(142, 5));
                // From here the tail is read exactly as in Parse. Only the positions of the three
                // counts differ.
                int nbDAS = Convert.ToInt32(o.Substring(177, 2));
                result.ListeDAS = new List<string>();
                for (int i = 0; i < nbDAS; i++)
                {
                    result.ListeDAS.Add(o.Substring(positionDernierChampFixe + i * 6, 6));
                }
                int nbCSARR = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(179, 3)) ? "0" : o.Substring(179, 3));
                result.ListeActesCSARR = new List<ActeCSARR>();
                for (int i = 0; i < nbCSARR; i++)
                {
                    result.ListeActesCSARR.Add(CreateActeCSARR(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (i * 33), 33)));
                }
                int nbCCAM = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(182, 2)) ? "0" : o.Substring(182, 2));
                result.ListeActesCCAM = new List<ActeCCAM>();
                for (int i = 0; i < nbCCAM; i++)
                {
                    result.ListeActesCCAM.Add(CreateActeCCAM(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (nbCSARR * 33) + (i * 19), 19)));
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Applies the same FINESS filter and field layout as ParseIndexHashtableFinessGeo, but
        /// checks the stay number against a list by linear scan. Each line therefore costs up to
        /// one pass over lisIndex, and a number listed several times is matched once.
        /// </summary>
        public static Rha ParseIndexFinessGeo(string sFinessGeo, List<string> lisIndex, string o)
        {
            if (o.Length >= positionDernierChampFixe)
            {
                if (o.Substring(111, 9) != sFinessGeo)
                {
                    return null;
                }
                bool blTrouveIndex = false;
                foreach (string sIndex in lisIndex)
                {
                    // Equality is ordinal and exact, so a list entry with different padding or
                    // width never matches.
                    if (sIndex == o.Substring(66, 7))
                    {
                        blTrouveIndex = true;
                        break;
                    }
                }
                if (!blTrouveIndex)
                {
                    return null;
                }
                Rha result = new Rha();
                result.NumSequencielSejour = o.Substring(66, 7);
                result.NumSequenceRhs = UtilsLoTas.SafeConvert<int>(o.Substring(73, 3), -1);
                result.Anterior = UtilsLoTas.SafeConvert<int>(o.Substring(93, 4), -1);
                result.Gmd = o.Substring(30, 6);
                result.CodeRetour = o.Substring(37, 4);
                result.Age = UtilsLoTas.SafeConvert<int>(o.Substring(76, 3), -1);
                result.Sexe = o.Substring(82, 1) == "1" ? "m" : "f";
                result.ModeSortie = o.Substring(122, 1);
                result.SemaineDebut = o.Substring(130, 1) == "1";
                result.SemaineFin = o.Substring(131, 1) == "1";
                result.FinalitePprincipale = o.Substring(153, 6);
                result.ManifestationMorbide = o.Substring(159, 6);
                result.AffectionEtiologique = o.Substring(165, 6);
                result.DepHabillage = UtilsLoTas.SafeConvert<int>(o.Substring(171, 1), 0);
                result.DepDeplacement = UtilsLoTas.SafeConvert<int>(o.Substring(172, 1), 0);
                result.DepAlimentation = UtilsLoTas.SafeConvert<int>(o.Substring(173, 1), 0);
                result.DepContinence = UtilsLoTas.SafeConvert<int>(o.Substring(174, 1), 0);
                result.DepComportement = UtilsLoTas.SafeConvert<int>(o.Substring(175, 1), 0);
                result.DepRelation = UtilsLoTas.SafeConvert<int>(o.Substring(176, 1), 0);
                result.TypeHospitalisation = UtilsLoTas.SafeConvert<int>(o.Substring(103, 1), 0);
                result.ScoreDependance = result.DepHabillage + result.DepDeplacement + result.DepAlimentation + result.DepContinence + result.DepComportement + result.DepRelation;
                result.JourneesHorsWE = o.Substring(142, 5);
                result.NbJourneesHorsWE = ReturnNbJourneesPresList(o.Substring(142, 5));
                int nbDAS = Convert.ToInt32(o.Substring(177, 2));
                result.ListeDAS = new List<string>();
                for (int i = 0; i < nbDAS; i++)
                {
                    result.ListeDAS.Add(o.Substring(positionDernierChampFixe + i * 6, 6));
                }
                int nbCSARR = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(179, 3)) ? "0" : o.Substring(179, 3));
                result.ListeActesCSARR = new List<ActeCSARR>();
                for (int i = 0; i < nbCSARR; i++)
                {
                    result.ListeActesCSARR.Add(CreateActeCSARR(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (i * 33), 33)));
                }
                int nbCCAM = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(182, 2)) ? "0" : o.Substring(182, 2));
                result.ListeActesCCAM = new List<ActeCCAM>();
                for (int i = 0; i < nbCCAM; i++)
                {
                    result.ListeActesCCAM.Add(CreateActeCCAM(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (nbCSARR * 33) + (i * 19), 19)));
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Crée une instance de la classe Rha à partir d'une ligne du RHA, extrait toutes les informations.
        /// </summary>
        /// <param name="o">Ligne du fichier RHA</param>
        /// <returns></returns>
        public static Rha Parse(string sFinessGeo, string o)
        {
            // Uses a third fixed layout: FINESS at 108, stay number at 63, and counts at 174, 176
            // and 179. There is no index filter.
            if (o.Length >= positionDernierChampFixe)
            {
                Rha result = new Rha();
                // The Rha is already allocated when this check rejects the line. It is discarded
                // and null is returned.
                if (o.Substring(108, 9) != sFinessGeo)
                {
                    return null;
                }
                // These fixed fields sit three characters left of the filtered layouts. For
                // example, the stay number is at 63 rather than 66, and the age at 73 rather than
                // 76.
                result.NumSequencielSejour = o.Substring(63, 7);
                result.NumSequenceRhs = UtilsLoTas.SafeConvert<int>(o.Substring(70, 3), -1);
                result.Anterior = UtilsLoTas.SafeConvert<int>(o.Substring(90, 4), -1);
                result.Gmd = o.Substring(29, 6);
                result.CodeRetour = o.Substring(35, 4);
                result.Age = UtilsLoTas.SafeConvert<int>(o.Substring(73, 3), -1);
                result.Sexe = o.Substring(79, 1) == "1" ? "m" : "f";
                result.ModeSortie = o.Substring(119, 1);
                result.SemaineDebut = o.Substring(127, 1) == "1";
                result.SemaineFin = o.Substring(128, 1) == "1";
                result.FinalitePprincipale = o.Substring(150, 6);
                result.ManifestationMorbide = o.Substring(156, 6);
                result.AffectionEtiologique = o.Substring(162, 6);
                result.DepHabillage = UtilsLoTas.SafeConvert<int>(o.Substring(168, 1), 0);
                result.DepDeplacement = UtilsLoTas.SafeConvert<int>(o.Substring(169, 1), 0);
                result.DepAlimentation = UtilsLoTas.SafeConvert<int>(o.Substring(170, 1), 0);
                result.DepContinence = UtilsLoTas.SafeConvert<int>(o.Substring(171, 1), 0);
                result.DepComportement = UtilsLoTas.SafeConvert<int>(o.Substring(172, 1), 0);
                result.DepRelation = UtilsLoTas.SafeConvert<int>(o.Substring(173, 1), 0);
                result.TypeHospitalisation = UtilsLoTas.SafeConvert<int>(o.Substring(100, 1), 0);
                result.ScoreDependance = result.DepHabillage + result.DepDeplacement + result.DepAlimentation + result.DepContinence + result.DepComportement + result.DepRelation;
                result.JourneesHorsWE = o.Substring(139, 5);
                result.NbJourneesHorsWE = ReturnNbJourneesPresList(o.Substring(139, 5));
                int nbDAS = Convert.ToInt32(o.Substring(174, 2));
                result.ListeDAS = new List<string>();
                for (int i = 0; i < nbDAS; i++)
                {
                    result.ListeDAS.Add(o.Substring(positionDernierChampFixe + i * 6, 6));
                }
                int nbCSARR = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(176, 3)) ? "0" : o.Substring(176, 3));
                result.ListeActesCSARR = new List<ActeCSARR>();
                for (int i = 0; i < nbCSARR; i++)
                {
                    result.ListeActesCSARR.Add(CreateActeCSARR(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (i * 33), 33)));
                }
                int nbCCAM = Convert.ToInt32(string.IsNullOrWhiteSpace(o.Substring(179, 2)) ? "0" : o.Substring(179, 2));
                result.ListeActesCCAM = new List<ActeCCAM>();
                for (int i = 0; i < nbCCAM; i++)
                {
                    result.ListeActesCCAM.Add(CreateActeCCAM(o.Substring((positionDernierChampFixe + (nbDAS * 6)) + (nbCSARR * 33) + (i * 19), 19)));
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Reads only the stay number and the FINESS zone, leaving every list null. The length
        /// threshold is 172 rather than positionDernierChampFixe.
        /// </summary>
        public static Rha ParseFinessGeo(string o)
        {
            if (o.Length >= 172)
            {
                Rha result = new Rha();
                result.NumSequencielSejour = o.Substring(63, 7);
                result.FinessGeo = o.Substring(108, 9);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Expects a slice of at least 33 characters, as cut by the parsers. The fields are
        /// contiguous from 0 to 32 and kept untrimmed, and a shorter string makes Substring throw.
        /// </summary>
        public static ActeCSARR CreateActeCSARR(string valeurActeCSARR)
        {
            ActeCSARR resultat = new ActeCSARR();
            resultat.CodePrincipal = valeurActeCSARR.Substring(0, 7);
            resultat.CodeSupplementaireAppareillage = valeurActeCSARR.Substring(7, 3);
            resultat.CodeModulateurLieu = valeurActeCSARR.Substring(10, 2);
            resultat.CodeModulateurPatientN1 = valeurActeCSARR.Substring(12, 2);
            resultat.CodeModulateurPatientN2 = valeurActeCSARR.Substring(14, 2);
            resultat.CodeIntervenant = valeurActeCSARR.Substring(16, 2);
            resultat.NombrePatientsEnActeIndividuelNonDedieOuCollectif = valeurActeCSARR.Substring(18, 1);
            resultat.NombreRealisations = valeurActeCSARR.Substring(19, 2);
            resultat.ActeCompatibleAvecSemaine = valeurActeCSARR.Substring(21, 1);
            resultat.DelaiDepuisEntreeDansUM = valeurActeCSARR.Substring(22, 5);
            resultat.NombreReelPatients = valeurActeCSARR.Substring(27, 2);
            resultat.NombreIntervenants = valeurActeCSARR.Substring(29, 2);
            resultat.ExtensionDocumentaire = valeurActeCSARR.Substring(31, 2);
            return resultat;
        }

        /// <summary>
        /// Expects at least 19 characters. The eight fields cover positions 0 to 18 in order: the
        /// four-character delay first, then the seven-character code.
        /// </summary>
        public static ActeCCAM CreateActeCCAM(string valeurActeCCAM)
        {
            ActeCCAM resultat = new ActeCCAM();
            resultat.DelaiDepuisEntreeDansUM = valeurActeCCAM.Substring(0, 4);
            resultat.CodeCCAM = valeurActeCCAM.Substring(4, 7);
            resultat.ExtensionPMSI = valeurActeCCAM.Substring(11, 2);
            resultat.CodePhase = valeurActeCCAM.Substring(13, 1);
            resultat.CodeActivite = valeurActeCCAM.Substring(14, 1);
            resultat.ExtensionDocumentaire = valeurActeCCAM.Substring(15, 1);
            resultat.NombreRealisations = valeurActeCCAM.Substring(16, 2);
            resultat.DateValiditéDeActeCompatibleAvecSemaine = valeurActeCCAM.Substring(18, 1);
            return resultat;
        }

        /// <summary>
        /// Counts the '1' characters among the first five positions of sChaine; any other character
        /// counts nothing. For "10110" the result is 3. A string shorter than five characters
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static int ReturnNbJourneesPresList(string sChaine)
        {
            int nbjournee = 0;

            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        if (sChaine[i] == '1')
                        {
                            nbjournee++;
                        }
                        // The continue here and the break in the other cases both move to the next
                        // position, so every position is treated alike.
                        continue;
                    case 1:
                        if (sChaine[i] == '1')
                        {
                            nbjournee++;
                        }
                        break;
                    case 2:
                        if (sChaine[i] == '1')
                        {
                            nbjournee++;
                        }
                        break;
                    case 3:
                        if (sChaine[i] == '1')
                        {
                            nbjournee++;
                        }
                        break;
                    case 4:
                        if (sChaine[i] == '1')
                        {
                            nbjournee++;
                        }
                        break;
                }
            }

            return nbjournee;
        }
    }
}
