using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.Lotas.Domaine;
using Quatevia.LotasBase.Common;
using Quatevia.LotasBase.Domaine;
using Quatevia.Outils.ZipLib;

namespace Quatevia.Lotas.Service
{
    /// <summary>
    /// Lecture de l'archive de sauvegarde GENRHA (DGF) ou AGRAF-SSR (OQN) : un séjour par numéro de séquence du TRA.
    /// </summary>
    public class TraitementSSR
    {
        /// <summary>
        /// Traitement en cours, repris par XmlService pour écrire le tirage.
        /// </summary>
        internal static TraitementSSR TraitementEnCours;

        public string RepertoireSauvegardeArchive { get; set; }
        public string RepertoireTmp { get; set; }
        public string RepertoireSauvegarde { get; set; }
        public Statut StatutEtablissement { get; set; }
        public string Finess { get; set; }

        /// <summary>
        /// Fichier DPA des séjours tirés, téléchargé de la plateforme.
        /// </summary>
        public string Fichier_Resultat_Rde { get; set; }

        /// <summary>
        /// Séjours de l'archive, par signature STA.
        /// </summary>
        internal Dictionary<string, InfosSejourSSR> SejoursParSignature { get; private set; }

        /// <summary>
        /// Prépare les séjours de la dernière archive de sauvegarde du FINESS pour l'année.
        /// uma et le dernier argument arrivent vides du formulaire et ne filtrent rien.
        /// </summary>
        public bool TraitementFichierToLotas(string finess, int annee, int periode, string uma, string complement)
        {
            // A missing folder counts as no archive. Among matching archives, the last written
            // wins.
            string archive = Directory.Exists(RepertoireSauvegardeArchive)
                ? Directory.GetFiles(RepertoireSauvegardeArchive, finess + "." + annee + ".*.zip").OrderByDescending(File.GetLastWriteTime).FirstOrDefault()
                : null;
            if (archive == null)
            {
                Informer("Aucune archive de sauvegarde du FINESS " + finess + " pour l'année " + annee + " dans " + RepertoireSauvegardeArchive + ".");
                return false;
            }
            LogManager.trace("Archive de sauvegarde utilisée : " + archive);
            new QuateviaZipNetLib { ZipFileName = archive, OutputFolder = RepertoireTmp }.Unzip();

            Dictionary<string, string[]> fichiers = new Dictionary<string, string[]>();
            // Every file present in RepertoireTmp is a candidate, not only those just extracted.
            string[] extraits = Directory.GetFiles(RepertoireTmp);
            // All five files are required. Any absence returns false before SejoursParSignature or
            // TraitementEnCours is touched.
            foreach (string type in new[] { "tra", "sta", "ano", "rha", "sha" })
            {
                // Extension match ignores case. With several matches, the first listed is used.
                string fichier = extraits.FirstOrDefault(f => f.EndsWith("." + type, StringComparison.OrdinalIgnoreCase));
                if (fichier == null)
                {
                    Informer("L'archive " + Path.GetFileName(archive) + " ne contient pas de fichier " + type.ToUpper() + ".");
                    return false;
                }
                fichiers[type] = File.ReadAllLines(fichier);
            }

            // TRA alone creates séjours, so it must be read first. The later passes only enrich
            // entries that already exist.
            Dictionary<string, InfosSejourSSR> sejours = new Dictionary<string, InfosSejourSSR>();
            Hashtable index = new Hashtable();
            // Unparsable lines are skipped. A repeated sequence number keeps its last line.
            foreach (Tra tra in fichiers["tra"].Select(Tra.Parse).Where(t => t != null))
            {
                // Holds only TRA sequence numbers and is handed to Sha.ParseHashtable.
                index[tra.NumSequenceSejour] = tra.NumSequenceSejour;
                sejours[tra.NumSequenceSejour] = new InfosSejourSSR
                {
                    NumSequencielSejour = tra.NumSequenceSejour,
                    NumSequencielRHS = tra.NumSequenceRhs,
                    NumSejour = tra.NumSejour,
                    NumAdministration = tra.NumAdministration.Trim()
                };
            }
            InfosSejourSSR sejour;
            // ANO and RHA lines whose sequence number is absent from TRA are ignored.
            foreach (Ano ano in fichiers["ano"].Select(Ano.Parse).Where(a => a != null))
            {
                if (sejours.TryGetValue(ano.NumSequencielSejour, out sejour))
                {
                    sejour.DateEntree = ano.DateEntreeSejour;
                    sejour.DateSortie = ano.DateSortieSejour;
                    sejour.DureeSejour = ano.DelaiSejour;
                }
            }
            foreach (Rha rha in fichiers["rha"].Select(l => Rha.Parse(l)).Where(r => r != null))
            {
                if (sejours.TryGetValue(rha.NumSequencielSejour, out sejour))
                {
                    sejour.GMD = rha.Gmd;
                    sejour.Age = rha.Age;
                    sejour.Sexe = rha.Sexe;
                    sejour.FinalitePprincipale = rha.FinalitePprincipale;
                    sejour.ManifestationMorbide = rha.ManifestationMorbide;
                    sejour.AffectionEtiologique = rha.AffectionEtiologique;
                }
            }
            foreach (Sha sha in fichiers["sha"].Select(l => Sha.ParseHashtable(index, l)).Where(s => s != null))
            {
                // The indexer throws KeyNotFoundException if a returned SHA carries a sequence
                // number absent from TRA.
                sejour = sejours[sha.NumSequencielSejour];
                sejour.ModeEntree = sha.ModeEntree;
                sejour.Provenance = sha.Provenance;
                sejour.ModeSortie = sha.ModeSortie;
                sejour.Destination = sha.Destination;
                sejour.DureeSejourTotal = sha.DureeSejour;
            }
            // Built last, yet it sees every field because it stores the same InfosSejourSSR
            // references. STA lines without a matching séjour are dropped; a repeated trimmed
            // signature keeps the last.
            SejoursParSignature = new Dictionary<string, InfosSejourSSR>();
            foreach (Sta sta in fichiers["sta"].Select(Sta.Parse).Where(s => s != null))
            {
                if (sejours.TryGetValue(sta.NumSequencielSejour, out sejour))
                {
                    SejoursParSignature[sta.SignatureSta.Trim()] = sejour;
                }
            }
            LogManager.trace("Séjours lus dans l'archive : " + sejours.Count);
            // Published only after a complete read, for XmlService.
            TraitementEnCours = this;
            return true;
        }

        private static void Informer(string message)
        {
            LogManager.trace(message);
            // Modal: blocks the caller until the user closes it.
            MessageBox.Show(message, "LOTAS - Archive de sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
