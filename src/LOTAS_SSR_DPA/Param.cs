/*
 * Edits and stores the working and backup directories and the ePop client configuration. Load
 * shows the stored directories and, when one is missing or empty, replaces it with a default built
 * from the application data folder and appSettings entries, creates it and records it through
 * ParamRepertoire; it then loads the ePop control from its file. The folder buttons only change
 * the read-only text boxes. Nothing is saved to Settings or to the ePop file until a Valider
 * button runs btnValider_Click, which also copies the old working directory when the path changed
 * and then exits the application.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using Quatevia.Outils.ParamRep.Properties;
using Quatevia.Outils.ParamRep;
using Quatevia.ePMSI;
using Message = LOTAS.Message;


namespace Quatevia.Lotas
{
    public partial class Param : Form
    {
        /// <summary>
        /// Backing field for RepAncien; this class never reads it, it only passes it through the
        /// property.
        /// </summary>
        string _repancien = null;
        bool _afficheParamEPop = false;

        public Param()
        {
            InitializeComponent();
        }

        public string RepAncien
        {
            get { return _repancien; }
            set { _repancien = value; }
        }

        /// <summary>
        /// Write-only property that is read only in Parametrage_Load. It must be set before the
        /// form loads to open on the ePop tab.
        /// </summary>
        public bool AfficheParamEPop
        {
            set { _afficheParamEPop = value; }
        }

        private void btnExporter_Click(object sender, EventArgs e)
        {
            if (fbdRepertoire.ShowDialog() == DialogResult.OK)
            {
                // The zip is always named export.zip inside the chosen folder. An existing file of
                // that name in that folder is passed to ExporterParametre as the target, and the
                // success message shows that same full path.
                if (ParamRepertoire.ExporterParametre("LOTAS", fbdRepertoire.SelectedPath + @"\export.zip"))
                {
                    System.Windows.Forms.MessageBox.Show(
                        string.Format(Message.EXPORT_PARAM_OK, fbdRepertoire.SelectedPath + @"\export.zip"),
                        "Information",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Message.EXPORT_PARAM_KO, "Erreur",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void btnImporter_Click(object sender, EventArgs e)
        {
            // ofdFichier is a SaveFileDialog even though it picks the file to import. The
            // parameters are unpacked into a fixed subfolder of the local application data folder,
            // not into the current working directory.
            if (ofdFichier.ShowDialog() == DialogResult.OK)
            {
                if (ParamRepertoire.ImporterParametre(ofdFichier.FileName,
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\ATIH\"))
                {
                    System.Windows.Forms.MessageBox.Show(Message.IMPORT_PARAM_OK, "Information",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Message.IMPORT_PARAM_KO, "Erreur",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void Parametrage_Load(object sender, EventArgs e)
        {
            // The whole directory check is skipped when the stored backup path is null. The ePop
            // loading below still runs in that case.
            if (Settings.Default.RepertoireSauvegarde != null)
            {
                txtRepSauvegarde.Text = Settings.Default.RepertoireSauvegarde;
                txtRepTravail.Text = Settings.Default.RepertoireTravail;

                // MODIF DU 11/07/2013 ///////////////
                // Si le répertoire n'est plus valide ou n'existe plus, on pose sur les fichiers d'installation.
                if (!Directory.Exists(txtRepTravail.Text) || string.IsNullOrEmpty(txtRepTravail.Text))
                {
                   // The appSettings values are concatenated with no separator, so REP_FICHIERS
                   // must begin with a path separator to form a subfolder. Assigning
                   // Settings.Default here changes it in memory only; it is written to disk only
                   // by Settings.Default.Save in btnValider_Click.
                   txtRepTravail.Text = Settings.Default.RepertoireTravail = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_FICHIERS"];
                    if (!Directory.Exists(txtRepTravail.Text)) { Directory.CreateDirectory(txtRepTravail.Text); }
                }
                if (!Directory.Exists(txtRepSauvegarde.Text) || string.IsNullOrEmpty(txtRepSauvegarde.Text))
                {
                    // The default backup directory is REP_SAUVEGARDE nested under the default
                    // working directory, so creating it also creates the working path if that path
                    // is missing.
                    txtRepSauvegarde.Text = Settings.Default.RepertoireSauvegarde = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_FICHIERS"] + ConfigurationManager.AppSettings["REP_SAUVEGARDE"];
                    if (!Directory.Exists(txtRepSauvegarde.Text)) { Directory.CreateDirectory(txtRepSauvegarde.Text); }
                }
                // Runs on every load where the block is entered, even when neither path changed.
                ParamRepertoire.SaveParamRepertoire(txtRepTravail.Text, txtRepSauvegarde.Text);
                /////////////////////////////////////
            }

            if (_afficheParamEPop == true)
            {
                // Index 1 is tabParamEpop, the second page added to tabOptions in the designer.
                tabOptions.SelectedTab = tabOptions.TabPages[1];
            }

          

             // A fresh configuration object is attached first, then filled from its file, then
             // copied into the controls. Valider later runs the reverse order, from the screen to
             // the object to the file.
             ciParamEpop.Configuration = new EPOPClientConfiguration();
             ciParamEpop.ConfigurationFromFile();
             ciParamEpop.ConfigurationToScreen();
        }

        private void btnRepTravail_Click(object sender, EventArgs e)
        {
            try
            {
                if (fbdRepertoire.ShowDialog() == DialogResult.OK)
                {
                    // When the check fails, the exception is caught just below and shown as an
                    // error. The text box keeps its previous value, and the same holds in
                    // btnRepSauvegarde_Click.
                    if (ParamRepertoire.VerifAuthorisationRep(fbdRepertoire.SelectedPath) == true)
                    {
                        txtRepTravail.Text = fbdRepertoire.SelectedPath;
                    }
                    else
                    {
                        throw new Exception(Message.NOT_AUTHORISATION);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void btnRepSauvegarde_Click(object sender, EventArgs e)
        {
            try
            {
                if (fbdRepertoire.ShowDialog() == DialogResult.OK)
                {
                    if (ParamRepertoire.VerifAuthorisationRep(fbdRepertoire.SelectedPath) == true)
                    {
                        txtRepSauvegarde.Text = fbdRepertoire.SelectedPath;
                    }
                    else
                    {
                        throw new Exception(Message.NOT_AUTHORISATION);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both the Valider and btnValider buttons are wired to this handler.
        /// </summary>
        private void btnValider_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            try
            {
                // MODIF DU 11/07/2013 ///////////////
                // Si le répertoire n'est plus valide ou n'existe plus, on pose sur les fichiers d'installation.
                if (!Directory.Exists(txtRepTravail.Text) || string.IsNullOrEmpty(txtRepTravail.Text))
                {
                    // Unlike Load, this branch does not update Settings.Default.RepertoireTravail,
                    // so the comparison below still sees the previously stored path.
                    txtRepTravail.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_FICHIERS"];
                    if (!Directory.Exists(txtRepTravail.Text)) { Directory.CreateDirectory(txtRepTravail.Text); }
                }
                if (!Directory.Exists(txtRepSauvegarde.Text) || string.IsNullOrEmpty(txtRepSauvegarde.Text))
                {
                    txtRepSauvegarde.Text = Settings.Default.RepertoireSauvegarde = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_FICHIERS"] + ConfigurationManager.AppSettings["REP_SAUVEGARDE"];
                    if (!Directory.Exists(txtRepSauvegarde.Text)) { Directory.CreateDirectory(txtRepSauvegarde.Text); }
                }
                ParamRepertoire.SaveParamRepertoire(txtRepTravail.Text, txtRepSauvegarde.Text);
                /////////////////////////////////////

                /// Si on a changé de répertoire de travail, il faut y recopier le contenu de l'ancien
                if (Settings.Default.RepertoireTravail != txtRepTravail.Text) 
                {
                    ParamRepertoire.CopierVersRepertoire(Settings.Default.RepertoireTravail, txtRepTravail.Text);
                }
                Settings.Default.RepertoireTravail = txtRepTravail.Text;
                Settings.Default.RepertoireSauvegarde = txtRepSauvegarde.Text;
                // Only this call writes the directory settings to disk. An exception in any
                // earlier step skips it and every step after it.
                Settings.Default.Save();

                this.Cursor = Cursors.Default;

                // The ePop values are read back from the controls and written to their file only
                // after the directories are saved. A failure here still leaves the new directories
                // stored.
                ciParamEpop.ConfigurationFromScreen();
                ciParamEpop.ConfigurationToFile();

                System.Windows.Forms.MessageBox.Show(Message.PARAM_REP_OK, "Information", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                // Exit ends the whole application, not just this form.
                Application.Exit();

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
           }
        }

        private void btnQuitter_Click(object sender, EventArgs e)
        {
            // Closes the form without saving, so text box changes and ePop edits are discarded.
            this.Close();
        }

        private void ciParamEpop_Load(object sender, EventArgs e)
        {

        }
    }
}
