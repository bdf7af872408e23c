/*
 * Runs the SSR treatment end to end on a generated archive. Each test builds a three-stay archive,
 * runs TraitementSSR on it, writes a DPA draw file and asks XmlService to write the txt and json
 * outputs. The tests then check those outputs line by line. The last test runs the treatment
 * through Ui.Executer, which catches the message boxes it raises, to check the warnings and the
 * false result. Every path stays inside a per-instance temporary folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Quatevia.Lotas.Service;
using Quatevia.LotasBase.Domaine;
using Xunit;
using static Quatevia.Lotas.Tests.Lignes;

namespace Quatevia.Lotas.Tests
{
    public class ServiceTests
    {
        private const string Sig1 = "F1A2B3C4D5E6F7A8B9C0D1E2F3A4B5C6D";
        private const string Sig2 = "A9B8C7D6E5F4A3B2C1D0E9F8A7B6C5D4E";
        private const string Sig3 = "B1C2D3E4F5A6B7C8D9E0F1A2B3C4D5E6F";

        /// <summary>
        /// xUnit creates a new instance for each test method, so every test gets its own empty
        /// folder and archive.
        /// </summary>
        private readonly string _repertoire = RepertoireTemporaire();

        /// <summary>
        /// Archive de trois séjours ; le troisième n'a pas de dates dans l'ANO.
        /// </summary>
        private void ArchiveTroisSejours(params string[] sansFichier)
        {
            // Stays are tied across the five files by their seven-digit sequence number. The
            // signatures in the STA lines are what the DPA lines point to. sansFichier drops whole
            // files by extension, which lets a test leave out a required file.
            var fichiers = new List<(string, string[])>
            {
                ("tra", new[] { LigneTra("0000001", "S000101", "ADM01"), LigneTra("0000002", "S000102", "ADM02"), LigneTra("0000003", "S000103", "ADM03") }),
                ("sta", new[] { LigneSta("0000001", Sig1), LigneSta("0000002", Sig2), LigneSta("0000003", Sig3) }),
                ("ano", new[] { LigneAno("0000001", "03012022", "28012022"), LigneAno("0000002", "10022022", "15032022"), LigneAno("0000003", "        ", "        ") }),
                ("rha", new[] { LigneRha("0000001"), LigneRha("0000002"), LigneRha("0000003") }),
                ("sha", new[] { LigneSha("0000001"), LigneSha("0000002"), LigneSha("0000003") })
            };
            // The archive goes into GENRHA, the folder Traitement passes as
            // RepertoireSauvegardeArchive, and its name starts with the FINESS and period the
            // treatment is asked for.
            Archive(Path.Combine(_repertoire, "GENRHA"), "990000041.2022.12.20230115103000.zip", fichiers.Where(f => !sansFichier.Contains(f.Item1)).ToArray());
        }

        private TraitementSSR Traitement()
        {
            // Only the work folder is created here; GENRHA exists only once a test has written an
            // archive.
            Directory.CreateDirectory(Path.Combine(_repertoire, "Travail"));
            return new TraitementSSR
            {
                RepertoireSauvegardeArchive = Path.Combine(_repertoire, "GENRHA"),
                RepertoireTmp = Path.Combine(_repertoire, "Travail"),
                StatutEtablissement = Statut.DGF
            };
        }

        /// <summary>
        /// Le tirage comme le formulaire l'enchaîne : traitement de l'archive, fichier DPA, puis écriture.
        /// </summary>
        private XmlService Tirer(TraitementSSR traitement, params string[] lignesDpa)
        {
            Assert.True(traitement.TraitementFichierToLotas("990000041", 2022, 12, string.Empty, ""));
            traitement.Fichier_Resultat_Rde = Path.Combine(_repertoire, "DPA.txt");
            // The header row comes first, then one row per drawn stay: finess, geographic finess,
            // signature, draw number and type.
            File.WriteAllLines(traitement.Fichier_Resultat_Rde, new[] { "finess;finess_ipe;signature;numtas;typech" }.Concat(lignesDpa));
            XmlService xml = new XmlService
            {
                Finess = "990000041",
                Statut = Statut.DGF,
                FilePathtxt = Path.Combine(_repertoire, "tirage.dpa_ssr.txt"),
                FilePathJson = Path.Combine(_repertoire, "tirage.dpa_ssr.json"),
                FinessGeo = "990000058",
                TypeTheme = Theme.Agraf
            };
            Assert.True(xml.GenererXml(Statut.DGF));
            return xml;
        }

        [Fact]
        public void Le_tirage_ecrit_chaque_sejour_tire_avec_ses_numeros_ses_dates_et_son_type()
        {
            ArchiveTroisSejours();
            // The draw lists Sig2 before Sig1, and the output follows that order rather than the
            // archive's. Dates become dd/MM/yyyy, so 10022022 becomes 10/02/2022. The FINESS
            // column holds the geographic FINESS, 990000058.
            XmlService xml = Tirer(Traitement(), "990000041;990000058;" + Sig2 + ";1;P", "990000041;990000058;" + Sig1 + ";2;R");

            Assert.Equal(2, xml.Tottas);
            string[] lignes = File.ReadAllLines(xml.FilePathtxt);
            // The first line may start with a byte-order mark, which is trimmed before comparing.
            Assert.Equal("FINESS\tDATEENT\tDATESORT\tIPPANO\tNUMADM\tNUMFINE\tNUMTAS\tVALIDGHM\tRESPGHM\tRESPOK\tPARITAIRE\tTYPECH\tTYPETAS", lignes[0].Trim('\uFEFF'));
            Assert.Equal("990000058\t10/02/2022\t15/03/2022\t\tADM02\tS000102\t1\t\t\t\t\tP\t", lignes[1]);
            Assert.Equal("990000058\t03/01/2022\t28/01/2022\t\tADM01\tS000101\t2\t\t\t\t\tR\t", lignes[2]);
            JObject json = JObject.Parse(File.ReadAllText(xml.FilePathJson));
            Assert.Equal("990000041", (string)json["finess"]);
            Assert.Equal("990000058", (string)json["finessGeo"]);
            Assert.Equal("DGF", (string)json["statut"]);
            Assert.Equal("Agraf", (string)json["theme"]);
            Assert.Equal(new[] { "S000102", "S000101" }, json["sejours"].Select(s => (string)s["numSejour"]));
            Assert.Equal(new[] { "P", "R" }, json["sejours"].Select(s => (string)s["typech"]));
        }

        [Fact]
        public void Un_sejour_tire_absent_de_l_archive_n_est_pas_ecrit_et_un_sejour_sans_dates_l_est_sans_dates()
        {
            ArchiveTroisSejours();
            // Putting INCONNUE in place of the first eight characters of Sig1 makes a signature
            // that matches no stay. Only the Sig3 stay is written, with empty date columns, so
            // Tottas is 1 and the file has a header and one line.
            XmlService xml = Tirer(Traitement(), "990000041;990000058;INCONNUE" + Sig1.Substring(8) + ";1;P", "990000041;990000058;" + Sig3 + ";2;P");

            Assert.Equal(1, xml.Tottas);
            string[] lignes = File.ReadAllLines(xml.FilePathtxt);
            Assert.Equal(2, lignes.Length);
            Assert.Equal("990000058\t\t\t\tADM03\tS000103\t2\t\t\t\t\tP\t", lignes[1]);
        }

        [Fact]
        public void Sans_archive_du_FINESS_ou_avec_un_fichier_manquant_le_traitement_previent_et_s_arrete()
        {
            TraitementSSR traitement = Traitement();
            bool resultat = true;
            // No archive exists yet, since GENRHA was never written. The result is captured inside
            // the lambda because the action runs on the UI thread.
            List<string> messages = Ui.Executer(() => resultat = traitement.TraitementFichierToLotas("990000041", 2022, 12, "", ""));
            Assert.False(resultat);
            Assert.Contains(messages, m => m.Contains("Aucune archive de sauvegarde du FINESS 990000041"));

            // The same treatment object is run again, now with an archive that has no SHA file.
            ArchiveTroisSejours("sha");
            messages = Ui.Executer(() => resultat = traitement.TraitementFichierToLotas("990000041", 2022, 12, "", ""));
            Assert.False(resultat);
            Assert.Contains(messages, m => m.Contains("ne contient pas de fichier SHA"));
        }
    }
}
