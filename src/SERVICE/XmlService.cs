using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Quatevia.Lotas.Domaine;
using Quatevia.LotasBase.Common;
using Quatevia.LotasBase.Domaine;
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Service
{
    /// <summary>
    /// Écrit le résultat du tirage : le fichier texte de l'établissement et le fichier JSON pour QUALHAS.
    /// </summary>
    public class XmlService
    {
        public string Finess { get; set; }
        public Statut Statut { get; set; }
        public string FilePathtxt { get; set; }
        public string FilePathJson { get; set; }
        public string FinessGeo { get; set; }
        public Theme TypeTheme { get; set; }

        /// <summary>
        /// Nombre de séjours tirés écrits.
        /// </summary>
        public int Tottas { get; set; }

        /// <summary>
        /// Retrouve chaque séjour du fichier DPA (finess;finess_ipe;signature;numtas;typech) dans le traitement en cours et l'écrit.
        /// </summary>
        public bool GenererXml(Statut statut)
        {
            // Every drawn stay is looked up in this one treatment's SejoursParSignature, so the
            // archive must already be loaded before the call.
            TraitementSSR traitement = TraitementSSR.TraitementEnCours;
            List<string[]> lignes = new List<string[]>();
            var sejoursJson = new List<object>();
            // Lines the parser rejects give null and are skipped, so they add nothing to either
            // output.
            foreach (string ligne in File.ReadAllLines(traitement.Fichier_Resultat_Rde))
            {
                StaDATA tire = StaDATA.ParseLigneAvcSSR(ligne);
                if (tire == null)
                {
                    continue;
                }
                // Columns follow finess;finess_ipe;signature;numtas;typech: index 3 is NUMTAS and
                // index 4 is TYPECH. A short line throws here, outside the try.
                string[] colonnes = ligne.Split(';');
                InfosSejourSSR sejour;
                // A stay missing from the archive is traced and left out of both files, so Tottas
                // can be lower than the number of DPA lines.
                if (!traitement.SejoursParSignature.TryGetValue(tire.SignatureSSR.Trim(), out sejour))
                {
                    LogManager.trace("Séjour tiré absent de l'archive : signature " + tire.SignatureSSR + ", NUMTAS " + colonnes[3]);
                    continue;
                }
                // A non-numeric NUMTAS throws before the try, so the method fails by exception
                // instead of returning false. This also sets NTas on the shared stay object.
                sejour.NTas = Convert.ToInt32(colonnes[3]);
                string typech = colonnes[4].Trim();
                string entree = Date(sejour.DateEntree, UtilsLoTas.DATE_DEB_DEFAUT);
                string sortie = Date(sejour.DateSortie, UtilsLoTas.DATE_FIN_DEFAUT);
                // These thirteen values must stay in the same order as the header written below;
                // empty strings fill the columns not set here.
                lignes.Add(new[] { FinessGeo, entree, sortie, "", sejour.NumAdministration, sejour.NumSejour, sejour.NTas.ToString(), "", "", "", "", typech, "" });
                sejoursJson.Add(new
                {
                    numtas = sejour.NTas,
                    typech,
                    signature = tire.SignatureSSR.Trim(),
                    finessIpe = tire.FinessIPE,
                    numSejour = sejour.NumSejour,
                    numAdministration = sejour.NumAdministration,
                    dateEntree = entree,
                    dateSortie = sortie
                });
            }
            try
            {
                File.WriteAllLines(FilePathtxt, new[] { "FINESS\tDATEENT\tDATESORT\tIPPANO\tNUMADM\tNUMFINE\tNUMTAS\tVALIDGHM\tRESPGHM\tRESPOK\tPARITAIRE\tTYPECH\tTYPETAS" }
                    .Concat(lignes.Select(l => string.Join("\t", l))), Encoding.Default);
                // The text file is written first, so if the JSON write fails, that text file stays
                // on disk while the method returns false.
                File.WriteAllText(FilePathJson, JsonConvert.SerializeObject(new
                {
                    finess = Finess,
                    finessGeo = FinessGeo,
                    statut = statut.ToString(),
                    theme = TypeTheme.ToString(),
                    sejours = sejoursJson
                }, Formatting.Indented));
            }
            catch (Exception ex)
            {
                LogManager.trace("Écriture du tirage impossible : " + ex.Message);
                return false;
            }
            // Set only after both writes succeed; after a failure it keeps its previous value.
            Tottas = lignes.Count;
            return true;
        }

        /// <summary>
        /// Date jj/mm/aaaa, vide quand le fichier ANO ne la donne pas.
        /// </summary>
        private static string Date(DateTime date, DateTime defaut)
        {
            // The default date and MinValue both give an empty string. The invariant culture keeps
            // '/' as the separator on every system locale.
            return date == defaut || date == DateTime.MinValue ? string.Empty : date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
