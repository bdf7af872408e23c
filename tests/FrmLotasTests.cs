/*
 * Drives the frmLotas window through its public methods and, by reflection, through private fields
 * and handlers. Each test gets a new temporary directory, and the constructor points the shared
 * Settings work and backup directories into it; Dispose releases the form. SauvegardeDuTirage
 * writes a backup zip of a tab-separated draw, which the site and retransmission tests need before
 * they pick the site. The retransmission test starts the Plateforme program on the port of
 * URL_PLATEFORME and then checks that the archive reached its receive directory.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Quatevia.Outils.ParamRep.Properties;
using Xunit;

namespace Quatevia.Lotas.Tests
{
    public class FrmLotasTests : IDisposable
    {
        /// <summary>
        /// The FINESS reference file is read from the test output directory.
        /// </summary>
        private static readonly string RefFiness = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RefFiness.csv");
        private const string Date = "11122026101500";

        private readonly string _repertoire = Lignes.RepertoireTemporaire();
        private frmLotas _form;

        public FrmLotasTests()
        {
            Ui.Executer(() => _form = new frmLotas());
            // Settings.Default is shared by every test. xUnit builds a new instance for each test,
            // so each test repoints the settings at its own directories.
            Settings.Default.RepertoireTravail = Directory.CreateDirectory(Path.Combine(_repertoire, "Travail")).FullName;
            Settings.Default.RepertoireSauvegarde = Directory.CreateDirectory(Path.Combine(_repertoire, "Sauvegarde")).FullName;
        }

        public void Dispose()
        {
            Ui.Executer(_form.Dispose);
        }

        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null, and
        /// the GetValue call then throws.
        /// </summary>
        private T Champ<T>(Form form, string nom)
        {
            return (T)form.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Sauvegarde d'un tirage, comme EcrireSauvegarde l'écrit : le fichier texte, lignes dans le désordre des NUMTAS.
        /// </summary>
        private void SauvegardeDuTirage()
        {
            string texte = Path.Combine(_repertoire, "990000058.2022.12." + Date + ".dpa_ssr.txt");
            // The NUMTAS column is written 3, 1, 2 so the grid test can prove the form sorts it.
            // TYPECH holds two P and one R.
            File.WriteAllLines(texte, new[]
            {
                "FINESS\tDATEENT\tDATESORT\tIPPANO\tNUMADM\tNUMFINE\tNUMTAS\tVALIDGHM\tRESPGHM\tRESPOK\tPARITAIRE\tTYPECH\tTYPETAS",
                "990000058\t02/05/2022\t20/05/2022\t\tADM04\tS000104\t3\t\t\t\t\tR\t",
                "990000058\t03/01/2022\t28/01/2022\t\tADM01\tS000101\t1\t\t\t\t\tP\t",
                "990000058\t01/04/2022\t30/04/2022\t\tADM03\tS000103\t2\t\t\t\t\tP\t"
            });
            using (ZipArchive archive = ZipFile.Open(Path.Combine(Settings.Default.RepertoireSauvegarde, "990000058.2022.12." + Date + "dpa_ssr.zip"), ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(texte, Path.GetFileName(texte));
            }
        }

        [Fact]
        public void La_liste_des_sites_vient_du_referentiel_et_un_site_unique_est_choisi()
        {
            Ui.Executer(() =>
            {
            ComboBox sites = new ComboBox();

            // This FINESS has two sites in the reference for that year, so the list is filled but
            // nothing is selected.
            _form.InitializeCbBoxFinessGEO(sites, RefFiness, "990000017", "2022");
            Assert.Equal(new[] { "990000025 _ CENTRE DE READAPTATION DEMO - SITE NORD", "990000033 _ CENTRE DE READAPTATION DEMO - SITE SUD" }, sites.Items.Cast<string>());
            Assert.Equal(-1, sites.SelectedIndex);

            // With a single site, that site is selected and FinessGeo takes its nine-digit code.
            _form.InitializeCbBoxFinessGEO(sites, RefFiness, "990000041", "2022");
            Assert.Equal("990000058 _ CLINIQUE SSR EXEMPLE", sites.SelectedItem);
            Assert.Equal("990000058", _form.FinessGeo);

            // An unlisted FINESS, a year with no entry and an unknown code each leave the list
            // empty.
            foreach (var (finess, annee) in new[] { ("990000066", "2022"), ("990000041", "2021"), ("123456789", "2022") })
            {
                _form.InitializeCbBoxFinessGEO(sites, RefFiness, finess, annee);
                Assert.Empty(sites.Items);
            }
            });
        }

        [Fact]
        public void Choisir_le_site_affiche_son_dernier_tirage_trie_par_NUMTAS_avec_les_comptes_P_et_R()
        {
            SauvegardeDuTirage();
            Ui.Executer(() =>
            {
            _form.Show();

            _form.InitializeCbBoxFinessGEO(Champ<ComboBox>(_form, "cbxFinessGeo"), RefFiness, "990000041", "2022");

            // Selecting the site is expected to fill the draw list from the backup zip written
            // above, showing the draw time parsed from Date.
            Assert.EndsWith(new DateTime(2026, 12, 11, 10, 15, 0).ToString(), (string)Champ<ComboBox>(_form, "cbxdate").SelectedItem);
            DataGridView grille = Champ<DataGridView>(_form, "dataGridView1");
            Assert.Equal(new[] { "1", "2", "3" }, grille.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["NUMTAS"].Value));
            Assert.Equal(new[] { "S000101", "S000103", "S000104" }, grille.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["NUMFINE"].Value));
            // The counts come from TYPECH: two P rows and one R row.
            Assert.Equal("NB DOSSIERS TAS : 3 [ECHANT PRINC : 2 + ECHANT RESERV : 1]", Champ<Label>(_form, "lblInfoTAS").Text);
            Assert.Contains("S000104", Clipboard.GetText());
            });
        }

        [Fact]
        public void La_retransmission_envoie_a_la_plateforme_l_archive_du_tirage_choisi()
        {
            SauvegardeDuTirage();
            // REP_EXPORT is appended to the work directory without Path.Combine, so its value must
            // carry its own leading separator.
            string export = Directory.CreateDirectory(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_EXPORT"]).FullName;
            File.WriteAllText(Path.Combine(export, "990000058.2022.12." + Date + ".dpa_ssr.ipaqh.zip"), "archive ePOP");
            // The platform program must be listening before the click, or the upload has nothing
            // to reach.
            string recus = DemarrerPlateforme();
            Ui.Executer(() =>
            {
                _form.Show();
                _form.InitializeCbBoxFinessGEO(Champ<ComboBox>(_form, "cbxFinessGeo"), RefFiness, "990000041", "2022");
                // The re-emit handler is private, so it is invoked by reflection with a null
                // sender.
                _form.GetType().GetMethod("btnReEmit_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { null, EventArgs.Empty });
            });

            // The receiving side is expected to store the upload under the same file name, with
            // its content unchanged.
            Assert.Equal("archive ePOP", File.ReadAllText(Path.Combine(recus, "990000058.2022.12." + Date + ".dpa_ssr.ipaqh.zip")));
        }

        [Fact]
        public void Fermer_la_fenetre_garde_les_saisies_que_le_demarrage_suivant_restaure()
        {
            Ui.Executer(() =>
            {
                _form.Show();
                Champ<TextBox>(_form, "txtFINESS").Text = "990000041";
                Champ<RadioButton>(_form, "rdboqn").Checked = true;
                // Closing the window is what stores the entries; the second block then checks that
                // a new window restores them.
                _form.Close();
            });

            Ui.Executer(() =>
            {
                using (frmLotas suivante = new frmLotas())
                {
                    suivante.Show();
                    Assert.Equal("990000041", Champ<TextBox>(suivante, "txtFINESS").Text);
                    Assert.True(Champ<RadioButton>(suivante, "rdboqn").Checked);
                    // The window title is expected to end with the version number.
                    Assert.EndsWith(" 2.3.0.0", suivante.Text);
                }
            });
        }

        /// <summary>
        /// Démarre le stand-in de la plateforme sur le port du réglage URL_PLATEFORME des tests ; rend son répertoire de réception.
        /// </summary>
        private string DemarrerPlateforme()
        {
            // The port is taken from the same URL_PLATEFORME setting the client uses, so both
            // sides agree.
            int port = new Uri(ConfigurationManager.AppSettings["URL_PLATEFORME"]).Port;
            string donnees = Path.Combine(_repertoire, "plateforme");
            // Main is non-public and static; it receives the port and the data directory as its
            // arguments.
            MethodInfo main = Type.GetType("Plateforme.Program, Plateforme").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // A background thread does not keep the test process alive after the tests end.
            new Thread(() => main.Invoke(null, new object[] { new[] { port.ToString(), donnees } })) { IsBackground = true }.Start();
            // Polls up to 50 times at 100 ms, about five seconds. If the port never opens, the
            // test carries on and fails at its final assertion.
            for (int essai = 0; essai < 50 && !Ecoute(port); essai++)
            {
                Thread.Sleep(100);
            }
            return Path.Combine(donnees, "recus");
        }

        private static bool Ecoute(int port)
        {
            try
            {
                // Connecting succeeds only once something listens on the port. A refused
                // connection raises SocketException, which means "not yet".
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
