  /*
   * Runs a random draw for one establishment, keeps a dated history of draws, shows a chosen draw
   * in a grid and re-sends its archive. On load the form makes sure the working and backup folders
   * exist, fills the history list, restores the saved inputs and may check the published software
   * versions. A draw goes through btnTraiterEnvoyer_Click: check the input, reset the temp folder,
   * run TraitementSSR, download a data file, generate outputs through XmlService, then write an
   * ePOPArchive archive and a backup zip. Both files are named from FinessGeo, the configured year
   * and period, and the shared date timestamp. Maj_LOF_Correspond, AfficherCorrespondance and
   * TransmitArchive split those names on '.' to recover the year and timestamp, so the name layout
   * must stay the same in all of them.
   */
  using Quatevia.ePMSI;
  using Quatevia.ePMSI.ePmsiInfo;
  using Quatevia.ePMSI.Tools;
  using Quatevia.ePMSI.UI;
  using Quatevia.Lotas.Domaine;
  using Quatevia.Lotas.Service;
  using Quatevia.LotasBase.Common;
  using Quatevia.LotasBase.Domaine;
  using Quatevia.Outils.ParamRep.Properties;
  using Quatevia.Outils.ZipLib;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Configuration;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Reflection;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Windows.Forms;

  namespace Quatevia.Lotas
  {
      public class frmLotas : System.Windows.Forms.Form
      {
          /// <summary>
          /// Path of the archive built by the last draw: emptied at the start of each draw and set
          /// only after EcrireArchiveEpop has built the archive.
          /// </summary>
          private string _nomfichierArchive = null;

          #region Gestion du FinessGéo
          /// <summary>
          /// Nine-character geographic FINESS cut from the start of the selected cbxFinessGeo item.
          /// It prefixes every archive and backup name and the history filter. While it is still
          /// null at load, the filter FinessGeo + "*dpa_ssr.zip" becomes "*dpa_ssr.zip", because C#
          /// concatenates null as an empty string, so every backup is listed.
          /// </summary>
          public string FinessGeo { get; set; }
          #endregion

          #region Déclaration des variables
          /// <summary>
          /// Keeps Finess, Statut and the output paths from GenererXml until EcrireSauvegarde zips
          /// FilePathJson and FilePathtxt, so one instance serves the whole draw.
          /// </summary>
          private XmlService _srvXml = new XmlService();
          /// <summary>
          /// Copy of the JSON output path; it is the only file EcrireArchiveEpop puts in the
          /// archive.
          /// </summary>
          private string _strFilesJSON = string.Empty;
          private string _strFilesXml = string.Empty;
          /// <summary>
          /// Timestamp ddMMyyyyHHmmss, 14 digits: 5 March 2023 at 14:07:09 gives "05032023140709".
          /// It is set once per draw before EcrireArchiveEpop and EcrireSauvegarde run, so both
          /// files carry the same stamp, and the history parsers read back exactly these 14
          /// characters.
          /// </summary>
          private string date = string.Empty;
          /// <summary>
          /// Filled by SignatureApplication and read by EcrireArchiveEpop, so the signature must be
          /// computed before the archive is built.
          /// </summary>
          private string _strSignature = string.Empty;
          #endregion
          #region Déclaration des variables propriétés
          /// <summary>
          /// Variable de type TraitementSSR
          /// </summary>
          public TraitementSSR _traitementFichierSSR = new TraitementSSR();
          #endregion

          #region Constructeur
          /// <summary>
          /// Constructeur de la classe frmLotas
          /// </summary>
          public frmLotas()
          {
              // Creates the controls and wires every handler, including Load and FormClosing, so
              // nothing in this form runs before this call.
              InitializeComponent();
          }
          #endregion

          #region Evenements
          /// <summary>
          /// Gates every version check (load, draw, re-emission). The version dialog can turn it
          /// off through AfficheEncore, and from then on the check is skipped for the rest of the
          /// session, because the field is never written to settings.
          /// </summary>
          private bool AfficheMessageVersion = true;

          /// <summary>
          /// Chargement de la fenêtre principale
          /// </summary>
          private void frmLotas_Load(object sender, EventArgs e)
          {
              this.Text = RenvoiTitreFenetre();

              #region Nouveau code

              // If the saved working folder is missing or empty, the code falls back to AppData +
              // REP_FICHIERS, creates that folder if needed and writes it back to the setting.
              // Later reads of RepertoireTravail in this form then see the fallback.
              if (!System.IO.Directory.Exists(Settings.Default.RepertoireTravail) || string.IsNullOrEmpty(Settings.Default.RepertoireTravail))
              {
                  if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"]))
                  {
                      System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"]);
                  }
                  Settings.Default.RepertoireTravail = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"];
              }

              // Same fallback for the backup folder, placed one level down as AppData +
              // REP_FICHIERS + REP_SAUVEGARDE. The history and every backup zip depend on this
              // folder existing.
              if (!System.IO.Directory.Exists(Settings.Default.RepertoireSauvegarde) || string.IsNullOrEmpty(Settings.Default.RepertoireSauvegarde))
              {
                  if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"] + System.Configuration.ConfigurationManager.AppSettings["REP_SAUVEGARDE"]))
                  {
                      System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"] + System.Configuration.ConfigurationManager.AppSettings["REP_SAUVEGARDE"]);
                  }
                  Settings.Default.RepertoireSauvegarde = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"] + System.Configuration.ConfigurationManager.AppSettings["REP_SAUVEGARDE"];
              }

              // Charge du nouveau traitement
              Maj_LOF_Correspond(System.Configuration.ConfigurationManager.AppSettings["ANNEE"], FinessGeo + "*dpa_ssr.zip");

              #endregion

              // Setting txtFINESS.Text here raises TextChanged, which rebuilds the geographic
              // list. When that list has a single entry it is selected, which sets FinessGeo and
              // refreshes the history and the grid for that site. This replaces the unfiltered
              // list filled just above.
              RestoreSettings();

              // The check runs only while the user has not turned the message off.
              if (AfficheMessageVersion)
              ControlerVersionDispo();
          }

          /// <summary>
          /// Returns whether processing may go on. It returns true when the running version is
          /// listed and not older than the newest one. It returns the dialog's OK result when the
          /// period is closed or a newer version exists, and false when the running version is not
          /// listed. Any exception gives true.
          /// </summary>
          private bool ControlerVersionDispo()
          {
              try
              {
                  Version l_version = Assembly.GetEntryAssembly().GetName().Version;
                  // The platform, status, field, year and period sent to the version service are
                  // fixed here, not read from configuration.
                  List<VersionLogiciel> Versions = new GetVersions("ipaqh", EnumParamEpmsi.StatutEtab.NonDefini, EnumParamEpmsi.ChampPMSI.Lotas, 2022, 12).ListeVersionsLogiciel;
                  MessageControleVersionDispo Message = new MessageControleVersionDispo();
                  Message.AfficheEncore = AfficheMessageVersion;
                  Message.BackColor = this.BackColor;

                  // No published version at all is treated as a closed period; the caller proceeds
                  // only if the user confirms with OK.
                  if (Versions.Count == 0)
                  {
                      Message.Text = "LOTAS - Période non ouverte";
                      Message.MessageAffiche = "La période n'est actuellement pas ouverte.";
                      Message.ShowDialog();
                      AfficheMessageVersion = Message.AfficheEncore;
                      return Message.DialogResult == System.Windows.Forms.DialogResult.OK;
                  }

                  string new_idLOT = string.Empty;
                  string new_version = string.Empty;
                  string[] new_version_split = null;
                  // Defaults taken from the last entry. The loop below overwrites them as soon as
                  // an entry matching the product label is found.
                  Version new_version_unique = Versions[Versions.Count - 1].VersionCalc;
                  new_idLOT = Versions[Versions.Count - 1].ID_Lot;
                  foreach (VersionLogiciel vl in Versions)
                  {
                      // Only entries whose label contains "LOTAS SSR DPA", ignoring case, take
                      // part; other products in the list are skipped.
                      if (!vl.VersionApplication.ToUpper().Contains("LOTAS SSR DPA"))
                          continue;

                      Version version_except_lotas = new Version(Regex.Replace(vl.VersionApplication.Split('[')[0], @"[^0-9.]", ""));
                      if (new_version_split == null || version_except_lotas > new Version(Regex.Replace(new_version_split[0], @"[^0-9.]", "")))
                      {
                          new_version_split = vl.VersionApplication.Split('[');
                          new_version_unique = vl.VersionCalc;
                          new_idLOT = vl.ID_Lot;
                      }
                  }

                  // The list had entries, but none for this product: shown as a closed period, as
                  // in the empty case.
                  if (new_version_split == null)
                  {
                      Message.Text = "LOTAS - Période non ouverte";
                      Message.MessageAffiche = "La période n'est actuellement pas ouverte.";
                      Message.ShowDialog();
                      AfficheMessageVersion = Message.AfficheEncore;
                      return Message.DialogResult == System.Windows.Forms.DialogResult.OK;
                  }
                  // A bracket part overrides the download id with its digits: "567]" gives "567".
                  if (new_version_split.Count() > 1)
                  {
                      new_idLOT = Regex.Replace(new_version_split[1], @"[^0-9]", "");
                  }

                  bool version_courante_autorisee = false;

                  foreach (VersionLogiciel vl in Versions)
                  {
                      // version courante autorisée ?
                      if (!vl.VersionApplication.ToUpper().Contains("LOTAS SSR DPA"))
                          continue;

                      Version version_ = new Version(Regex.Replace(vl.VersionApplication.Split('[')[0], @"[^0-9.]", ""));
                      if (l_version == version_)
                      {
                          version_courante_autorisee = true;
                      }
                  }

                  new_version = new_version_split[0];
                  if (version_courante_autorisee)
                  {
                      // The newer-version test uses VersionCalc of the chosen entry, not the
                      // version parsed from its label.
                      if (l_version < new_version_unique)
                      {
                          Message.Text = "LOTAS - Nouvelle version disponible pour cette période";
                          string Mes;
                          Mes = "Une nouvelle version du logiciel est disponible sur le site de téléchargement " + "\n" +
                              "Version : " + new_version;
                          Mes += "\n\nSi vous souhaitez continuer le traitement, cliquez sur « Continuer »";
                          Mes += "\nSi vous souhaitez annuler le traitement, cliquez sur « Annuler »" + "\n";
                          Message.MessageAffiche = Mes;
                          // The download link uses the lot id when one was found; otherwise it
                          // points to the general download page.
                          if (new_idLOT != string.Empty)
                              Message.LienTelechargement = "https://www.editeur.example/modal_forms/nojs/connect/lot/" + new_idLOT;
                          else
                              Message.LienTelechargement = "http://www.editeur.example/plateformes-de-transmission-et-logiciels/logiciels-espace-de-telechargement#L";
                          Message.ShowDialog();
                          AfficheMessageVersion = Message.AfficheEncore;
                          return Message.DialogResult == System.Windows.Forms.DialogResult.OK;
                      }
                      else
                      {
                          return true;
                      }

                  }
                  else
                  {
                      // Whatever the user clicks, an unlisted version stops processing: the dialog
                      // only informs and offers the link.
                      Message.Text = "LOTAS - Version actuelle non autorisée pour la période";
                      string Mes = "La version actuelle n'est pas autorisée "
                          + "\n" + " il vous faudra la version suivante : " + new_version;
                      Message.MessageAffiche = Mes;
                      if (new_idLOT != string.Empty)
                          Message.LienTelechargement = "https://www.editeur.example/modal_forms/nojs/connect/lot/" + new_idLOT;
                      else
                          Message.LienTelechargement = "http://www.editeur.example/plateformes-de-transmission-et-logiciels/logiciels-espace-de-telechargement#L";
                      Message.ShowDialog();
                      AfficheMessageVersion = Message.AfficheEncore;
                      return false;
                  }
              }
              catch
              {

              }
              // Reached after any exception while fetching or parsing versions, so an unreachable
              // service or an unparsable label lets processing continue.
              return true;
          }

          private void mniaPropos_Click(object sender, System.EventArgs e)
          {
              APropos strucAPropos = new APropos();
              strucAPropos.ShowDialog();
          }

          private void mniQuitter_Click(object sender, System.EventArgs e)
          {
              Close();
          }

          /// <summary>
          /// Opens the PDF manual stored next to the executable with the system's default viewer. A
          /// missing file does nothing; a failure to start the viewer shows a warning.
          /// </summary>
          private void mniManuel_Click(object sender, System.EventArgs e)
          {
              try
              {
                  if (System.IO.File.Exists(Application.StartupPath + @"\manuel_LOTAS_DPA_SSR.pdf"))
                  {
                      Process.Start(Application.StartupPath + @"\manuel_LOTAS_DPA_SSR.pdf");
                  }
              }
              catch
              {
                  System.Windows.Forms.MessageBox.Show("Le manuel n'a pas pu s'ouvrir, veuillez vérifier si vous possédez un logiciel ouvrant les documents PDF", "LOTAS - Manuel utilisateur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
              }
          }

          private void mniparam_Click(object sender, System.EventArgs e)
          {
              Param strucParam = new Param();
              strucParam.ShowDialog();
          }

          /// <summary>
          /// The chosen folder is used only when the default-location box is unchecked, since the
          /// draw overwrites the text box otherwise.
          /// </summary>
          private void btnExplorer_Click(object sender, EventArgs e)
          {
              if (fbdExplorer.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
              {
                  txtEmplacement.Text = fbdExplorer.SelectedPath;
              }
          }

          /// <summary>
          /// Lancement du traitement des fichiers en lots
          /// </summary>
          private void btnTraiterEnvoyer_Click(object sender, EventArgs e)
          {
              // Cleared first so that a failed run leaves no archive path from an earlier draw.
              _nomfichierArchive = string.Empty;
              Cursor = Cursors.WaitCursor;
              Stopwatch stw = new Stopwatch();
              stw.Start();
              // Starts a fresh trace for this run. Steps are logged with numbers 1 to 9 so a
              // failing step can be found in the trace file opened by the catch block.
              LogManager.ResetTrace();
              LogManager.trace("-------------------------------------------");
              LogManager.trace("1-Début du traitement");

              try
              {
                  // A return inside this try still runs the finally block, which restores the
                  // cursor and deletes the temp folder; the timing trace after the finally block
                  // is then skipped.
                  if (AfficheMessageVersion)
                  if (!ControlerVersionDispo())
                      return;

                  // VerificationSaisie throws instead of returning false, so a missing FINESS or
                  // geographic site reaches the outer catch and is shown as an error.
                  if (VerificationSaisie())
                  {
                      // With the default location checked, the text box is replaced by one of two
                      // fixed backup folders under AppData, chosen by the DGF/OQN status.
                      if (cbUseDefaultDir.Checked)
                      {
                          if (rdbdgf.Checked)
                          {
                              txtEmplacement.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\QUATEVIA\\GENRHA\\sauvegarde";
                          }
                          else
                          {
                              txtEmplacement.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\QUATEVIA\\AGRAF_SSR\\sauvegarde";
                          }
                      }
                      _traitementFichierSSR.RepertoireSauvegardeArchive = txtEmplacement.Text;
                      LogManager.trace("2-Répertoire des sauvegardes archivées à utiliser: " + txtEmplacement.Text);

                      _traitementFichierSSR.RepertoireTmp = Settings.Default.RepertoireTravail + System.Configuration.ConfigurationManager.AppSettings["REP_TRAV"];
                      LogManager.trace("3-Répertoire temporaire de travail utilisé: " + _traitementFichierSSR.RepertoireTmp);
                      _traitementFichierSSR.RepertoireSauvegarde = Settings.Default.RepertoireSauvegarde;
                      LogManager.trace("4-Répertoire des LOTAS sauvegardes à utiliser: " + _traitementFichierSSR.RepertoireSauvegarde);

                      // The temp folder is emptied and recreated so that files from an earlier run
                      // cannot be picked up by this draw.
                      if (Directory.Exists(_traitementFichierSSR.RepertoireTmp))
                      {
                          string[] FilesToDelete = Directory.GetFiles(_traitementFichierSSR.RepertoireTmp);
                          foreach (string fileToDelete in FilesToDelete)
                          {
                              File.Delete(fileToDelete);
                          }
                          Directory.Delete(_traitementFichierSSR.RepertoireTmp, true);
                      }

                      Directory.CreateDirectory(_traitementFichierSSR.RepertoireTmp);

                      // If neither radio button is checked, StatutEtablissement keeps the value it
                      // already had.
                      if (rdbdgf.Checked == true)
                      {
                          _traitementFichierSSR.StatutEtablissement = Statut.DGF;
                      }
                      else if (rdboqn.Checked == true)
                      {
                          _traitementFichierSSR.StatutEtablissement = Statut.OQN;
                      }
                      LogManager.trace("5-Statut de l'établissement: " + _traitementFichierSSR.StatutEtablissement);

                      string Uma = string.Empty;

                      // Convert.ToInt32 of a missing key (null) gives 0; non-numeric text throws
                      // and ends the draw through the outer catch.
                      int anneeEnCours = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ANNEE"]);
                      int moisEnCours = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["PERIODE"]);

                      // Takes the legal FINESS of the first SSR row for the entered FINESS. First
                      // throws when no SSR row matches, which ends the draw with an error message.
                      string noFinessJur = Enumerable.First(new Quatevia.ControlFiness.CtrlFinessSrv(Application.StartupPath + "\\" + System.Configuration.ConfigurationManager.AppSettings["RefFiness"])
                                                            .RechListFinessParCol(Quatevia.ControlFiness.NomColonne.Finesspmsi, txtFINESS.Text)
                                                            .Where(el => el.Ssr == "O")
                                                            .Select(f => f.NoFinessJur));
                      string noFinessPropose;

                      // For these two legal FINESS numbers the geographic FINESS is passed to the
                      // processing instead of the entered one.
                      if ((noFinessJur == "750712184") || (noFinessJur == "130786049"))
                      {
                          noFinessPropose = FinessGeo;
                      }
                      else
                      {
                          noFinessPropose = txtFINESS.Text;
                      }


                      // A false result ends the draw without a message from this form, and the
                      // finally block cleans the temp folder. On success Finess takes the entered
                      // value, even when the geographic one was proposed.
                      if (_traitementFichierSSR.TraitementFichierToLotas(noFinessPropose, anneeEnCours, moisEnCours, Uma, ""))
                      {
                          _traitementFichierSSR.Finess = txtFINESS.Text;
                      }
                      else
                      {
                          return;
                      }

                      _srvXml.Finess = _traitementFichierSSR.Finess;
                      _srvXml.Statut = _traitementFichierSSR.StatutEtablissement;
                      date = DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Year + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                      // Base path of the outputs in the temp folder, e.g.
                      // temp\123456789.2022.12.05032023140709; the DPATXT and DPAJSON suffixes are
                      // appended below.
                      string FilePath = _traitementFichierSSR.RepertoireTmp + "\\" + FinessGeo + "." + ConfigurationManager.AppSettings["ANNEE"] + "." + ConfigurationManager.AppSettings["PERIODE"] + "." + date;
                      string RepTmp = _traitementFichierSSR.RepertoireTmp;

                      try
                      {
                          // First try with the stored FINESS; if that throws, try once more with
                          // the geographic FINESS and let a second failure end the draw. The URL
                          // carries the fixed year "2022" and period "12", while file names use
                          // the configured ANNEE and PERIODE.
                          DownloadData(String.Format("{4}/findFileData.do?fileType=dpa&year={0}&period={1}&statut={2}&champ=ssr&finess={3}", "2022", "12", _traitementFichierSSR.StatutEtablissement, _traitementFichierSSR.Finess, ConfigurationManager.AppSettings["URL_PLATEFORME"]), RepTmp);
                      }
                      catch
                      {
                          try
                          {
                              DownloadData(String.Format("{4}/findFileData.do?fileType=dpa&year={0}&period={1}&statut={2}&champ=ssr&finess={3}", "2022", "12", _traitementFichierSSR.StatutEtablissement, FinessGeo, ConfigurationManager.AppSettings["URL_PLATEFORME"]), RepTmp);
                          }
                          catch (Exception ex)
                          {
                              throw ex;
                          }
                      }

                      // Must be built with the same concatenation as in DownloadData (RepTmp +
                      // "DPA.txt") so that it names the file just written.
                      _traitementFichierSSR.Fichier_Resultat_Rde = RepTmp + "DPA.txt";

                      _srvXml.FilePathtxt = FilePath + ConfigurationManager.AppSettings["DPATXT"];
                      _srvXml.FilePathJson = FilePath + ConfigurationManager.AppSettings["DPAJSON"];
                      _strFilesJSON = _srvXml.FilePathJson;
                      _srvXml.FinessGeo = FinessGeo;
                      _srvXml.TypeTheme = Lotas.Service.Theme.Agraf;

                      // Runs only when generation succeeds. The signature comes first because the
                      // archive reads _strSignature; the archive and the backup reuse the same
                      // date, and the history is refreshed last so the new draw is listed first.
                      if (_srvXml.GenererXml(_traitementFichierSSR.StatutEtablissement))
                      {
                          SignatureApplication();
                          LogManager.trace("6-Récupération de la signature de l'application: " + _strSignature);
                          LogManager.trace("7-Création de l'archive EPop");
                          EcrireArchiveEpop();
                          LogManager.trace("8-Création de la sauvegarde");
                          EcrireSauvegarde();
                          LogManager.trace("Mise à jour de la liste des derniers tirages");
                          Maj_LOF_Correspond(System.Configuration.ConfigurationManager.AppSettings["ANNEE"], FinessGeo + "*dpa_ssr.zip");
                      // Both files are already written at this point, so a draw with zero selected
                      // records still leaves an archive and a backup in the history.
                      if (_srvXml.Tottas > 0)
                      {
                          MessageBox.Show("Tirage au sort terminé !", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      }
                      else
                      {
                          MessageBox.Show("Aucun dossier ne répond aux critères !", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                          return;
                      }
                      }

                  }
              }
              catch (Exception ex)
              {
                  // Any failing step lands here. The message is shown, then the trace file is
                  // opened if it exists, so the user sees the numbered steps reached.
                  MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  try
                  {
                  if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"] + System.Configuration.ConfigurationManager.AppSettings["REP_LOG"] + "\\" + LogManager.TraceFileName))
                      Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"] + System.Configuration.ConfigurationManager.AppSettings["REP_LOG"] + "\\" + LogManager.TraceFileName);
                  }
                  catch (Win32Exception)
                  {
                      // Mono n'ouvre pas un document par Process.Start : la trace reste dans le répertoire REP_LOG.
                  }
              }
              finally
              {
                  // Runs on success, on error and on every early return: the cursor is restored
                  // and the temp folder rebuilt at the start of each draw is removed.
                  Cursor = Cursors.Default;

                  if (Directory.Exists(Settings.Default.RepertoireTravail + System.Configuration.ConfigurationManager.AppSettings["REP_TRAV"]))
                  {
                      string[] FilesToDelete = Directory.GetFiles(Settings.Default.RepertoireTravail + System.Configuration.ConfigurationManager.AppSettings["REP_TRAV"]);
                      foreach (string fileToDelete in FilesToDelete)
                      {
                          File.Delete(fileToDelete);
                      }
                      Directory.Delete(Settings.Default.RepertoireTravail + System.Configuration.ConfigurationManager.AppSettings["REP_TRAV"], true);
                  }
              }
              // Reached only when no return was taken inside the try.
              stw.Stop();
              LogManager.trace("9-Fin du traitement: durée " + stw.Elapsed.ToString());
          }
          #endregion

          #region Methodes

          #region Parametres Sauvegarde et Restauration
          /// <summary>
          /// Statut 2 restores OQN; any other value, including an unset 0, selects DGF. The
          /// location is restored only if that folder still exists. Assigning txtFINESS.Text
          /// rebuilds the geographic list through TextChanged.
          /// </summary>
          private void RestoreSettings()
          {
              txtFINESS.Text = LOTAS.Properties.Settings.Default.FINESS;
              if (LOTAS.Properties.Settings.Default.Statut == 2)
              {
                  rdboqn.Checked = true;
              }
              else
              {
                  rdbdgf.Checked = true;
              }
              cbUseDefaultDir.Checked = LOTAS.Properties.Settings.Default.UseDefaultDir;
              if (Directory.Exists(LOTAS.Properties.Settings.Default.RepSauvAnonymiser))
              {
                  txtEmplacement.Text = LOTAS.Properties.Settings.Default.RepSauvAnonymiser;
              }
              btnExplorer.Enabled = !cbUseDefaultDir.Checked;
              txtEmplacement.Enabled = btnExplorer.Enabled;

          }

          /// <summary>
          /// Mise à jour des chemins pour l'utilisateur où il va se sauvegarder les fichiers d'origines + c'est où il va sauvegarder les fichiers XML+ JSON pour générer l'archive ePMSI
          /// </summary>
          private void SaveSettings()
          {
              // Status is stored as 1 for DGF and 2 for OQN, matching RestoreSettings. The
              // location is saved even when the default-location box is checked.
              LOTAS.Properties.Settings.Default.FINESS = txtFINESS.Text;
              if (rdbdgf.Checked)
              {
                  LOTAS.Properties.Settings.Default.Statut = 1;
              }
              else
              {
                  LOTAS.Properties.Settings.Default.Statut = 2;
              }
              LOTAS.Properties.Settings.Default.UseDefaultDir = cbUseDefaultDir.Checked;
              LOTAS.Properties.Settings.Default.RepSauvAnonymiser = txtEmplacement.Text;
              LOTAS.Properties.Settings.Default.Save();
          }
          #endregion

          /// <summary>
          /// Lists the backups in RepertoireSauvegarde that match filter and belong to year
          /// YearOfData, newest first. "\123456789.2022.12.05032023140709dpa_ssr.zip" splits into
          /// "\123456789", "2022", "12", "05032023140709dpa_ssr", "zip". That gives FINESS
          /// 123456789, year 2022, and a date of 5 March 2023 at 14:07:09 from the first 14
          /// characters of part 3.
          /// </summary>
          private void Maj_LOF_Correspond(string YearOfData, string filter)
          {
              string[] sauvegardes = Directory.GetFiles(Settings.Default.RepertoireSauvegarde, filter);
              this.cbxdate.Items.Clear();
              this.cbxdate.Sorted = false;
              List<InfoAffichageLof> list = new List<InfoAffichageLof>();
              foreach (string sauv in sauvegardes)
              {
                  try
                  {
                      // Removing the folder prefix leaves a leading backslash on part 0, which is
                      // stripped below. Any name that does not split this way throws and is
                      // skipped by the empty catch.
                      string[] partiesNom = sauv.Replace(Settings.Default.RepertoireSauvegarde, "").Split(new char[] { '.' });
                      if (partiesNom[1] == YearOfData)
                      {
                          string finess = partiesNom[0].Replace("\\", "");
                          string date = partiesNom[3].Substring(0, 14);
                          DateTime DateTt = new DateTime(Convert.ToInt32(date.Substring(4, 4)), Convert.ToInt32(date.Substring(2, 2)), Convert.ToInt32(date.Substring(0, 2)), Convert.ToInt32(date.Substring(8, 2)), Convert.ToInt32(date.Substring(10, 2)), Convert.ToInt32(date.Substring(12, 2)));
                          list.Add(new InfoAffichageLof(finess, DateTt));
                      }
                  }
                  catch
                  {

                  }
              }
              if (list.Count > 0)
              {
                  foreach (InfoAffichageLof It in list.OrderByDescending(o => o.DateTt))
                  {
                      // Items read "FINESS- date" with the date formatted by the current culture.
                      // AfficherCorrespondance and TransmitArchive take the text after the first
                      // '-' and parse it back with Convert.ToDateTime, so that culture's date text
                      // must contain no hyphen.
                      cbxdate.Items.Add(string.Format("{0}- {1}", It.Finess, It.DateTt));
                  }
                  // Items.Clear above leaves no selection, so selecting the newest entry here
                  // raises cbxdate_SelectedIndexChanged and shows that draw in the grid.
                  cbxdate.SelectedIndex = 0;
              }
              else
              {
                  cbxdate.Text = string.Empty;
              }
          }

          /// <summary>
          /// Builds the ePOPArchive archive in RepertoireTravail + REP_EXPORT. Its only content is
          /// the JSON file; it uses the temp folder REP_TEMP as scratch space. The name
          /// FinessGeo.ANNEE.PERIODE.date.dpa_ssr.ipaqh.zip keeps the 14-digit stamp alone in part
          /// 3, which TransmitArchive relies on.
          /// </summary>
          private void EcrireArchiveEpop()
          {
              try
              {
                  if (!Directory.Exists(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_EXPORT"]))
                  {
                      Directory.CreateDirectory(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_EXPORT"]);
                  }
                  if (!Directory.Exists(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_TEMP"]))
                  {
                      Directory.CreateDirectory(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_TEMP"]);
                  }

                  ePOPArchive objePop = new ePOPArchive();
                  string RepExport = null;
                  string Fichier_ZIP = null;

                  objePop.ajoutFichier(_strFilesJSON);
                  RepExport = Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_EXPORT"];
                  Fichier_ZIP = FinessGeo + "." + ConfigurationManager.AppSettings["ANNEE"] + "." + ConfigurationManager.AppSettings["PERIODE"] + "." + date + ".dpa_ssr.ipaqh.zip";
                  // The archive metadata carries the fixed year "2022" and period "12", while the
                  // file name uses the configured ANNEE and PERIODE.
                  objePop.Annee = "2022";
                  objePop.ApplicationCible = "ipaqh";
                  objePop.ApplicationGeneratrice = "LOTAS " + Application.ProductVersion;
                  objePop.ArchiveFilePath = RepExport + FinessGeo + "." + ConfigurationManager.AppSettings["ANNEE"] + "." + ConfigurationManager.AppSettings["PERIODE"] + "." + date + ".dpa_ssr.ipaqh.zip";
                  objePop.ChampPMSI = "ssr";
                  // The status text follows the radio buttons; if neither is checked, Statut is
                  // left unset.
                  if (rdbdgf.Checked == true)
                  {
                      objePop.Statut = "dgf";
                  }
                  else if (rdboqn.Checked == true)
                  {
                      objePop.Statut = "oqn";
                  }
                  objePop.Finess = txtFINESS.Text;
                  objePop.Periode = "12";
                  objePop.TypeArchive = "ipaqh";
                  // Ticks make the archive id differ between draws run at different instants.
                  objePop.ArchiveID = DateTime.Now.Ticks.ToString() + ".ipaqh";
                  objePop.DatafileName = "Data.zip";
                  objePop.Commentaire = "";
                  objePop.NbPartiesArchive = "1";
                  objePop.NumeroArchive = "0";
                  objePop.RepertoireTemporaire = Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_TEMP"];
                  LogManager.trace("SignatureApplicationGeneratrice : " + _strSignature);
                  objePop.SignatureApplicationGeneratrice = _strSignature;
                  objePop.construitArchive();

                  // Recorded only after construitArchive returns, so a failed build leaves the
                  // path empty from the start of the draw.
                  _nomfichierArchive = RepExport + Fichier_ZIP;
              }
              catch (Exception ex)
              {
                  // A LotasException is built with the error details but not thrown; the original
                  // exception is rethrown to the draw's catch block.
                  new Quatevia.LotasBase.Common.LotasException(ex.Message, ex.StackTrace, ex, new StackFrame().GetMethod().Name);
                  throw ex;
              }
          }
          /// <summary>
          /// Ecriture d'une sauvegarde d'historique d'archive
          /// </summary>
          private void EcrireSauvegarde()
          {
              try
              {
                  if (!Directory.Exists(Settings.Default.RepertoireSauvegarde))
                  {
                      Directory.CreateDirectory(Settings.Default.RepertoireSauvegarde);
                  }
                  QuateviaZipNetLib objQuateviaZipLIB = new QuateviaZipNetLib();
                  objQuateviaZipLIB.AddFileToZip(_srvXml.FilePathJson);
                  objQuateviaZipLIB.AddFileToZip(_srvXml.FilePathtxt);
                  objQuateviaZipLIB.ZipFileName = Settings.Default.RepertoireSauvegarde + "\\" + FinessGeo + "." + System.Configuration.ConfigurationManager.AppSettings["ANNEE"] + "." + System.Configuration.ConfigurationManager.AppSettings["PERIODE"] + "." + date + "dpa_ssr.zip";
                  objQuateviaZipLIB.Zip();
              }
              catch (Exception ex)
              {
                  new Quatevia.LotasBase.Common.LotasException(ex.Message, ex.StackTrace, ex, new StackFrame().GetMethod().Name);
                  throw ex;
              }
          }

          /// <summary>
          /// Vérification des valeurs saisies
          /// </summary>
          private bool VerificationSaisie()
          {
              // Never returns false: a missing FINESS or an empty geographic choice throws with
              // the message to show, and the caller's catch displays it.
              try
              {
                  if (string.IsNullOrEmpty(txtFINESS.Text))
                  {
                      throw new Exception(LOTAS.Message.REMPLIR_IDENTIFICATION);
                  }
                  if (string.IsNullOrEmpty(cbxFinessGeo.Text))
                  {
                      throw new Exception("Veuillez selectionner le Finess Géographiques dans la liste (ci-dessous) pour pouvoir lancer le tirage au sort.");
                  }
                  return true;
              }
              catch (Exception ex)
              {
                  new LotasException(ex.Message, ex.StackTrace, ex, new StackFrame().GetMethod().Name);
                  throw ex;
              }
          }

          /// <summary>
          /// Récupération du titre de la form
          /// </summary>
          public string RenvoiTitreFenetre()
          {
              // Uses this assembly's version, while ControlerVersionDispo compares the entry
              // assembly's version; both are the same when this form lives in the executable.
              string titrePrincipal = System.Windows.Forms.Application.ProductName.Trim();
              string version = this.GetType().Assembly.GetName().Version.ToString();
              return titrePrincipal + " " + version;
          }

          /// <summary>
          /// Génération de la signature de l'application
          /// </summary>
          private void SignatureApplication()
          {
              try
              {
                  // Any failure is wrapped in a LotasException and thrown, which stops the draw
                  // before the archive is built.
                  _strSignature = Signature.CalculVersion();
              }
              catch (Exception ex)
              {
                  throw new Quatevia.LotasBase.Common.LotasException(ex.Message, ex.StackTrace, ex, new StackFrame().GetMethod().Name);
              }
          }

          /// <summary>
          /// Récupère le fichier de correspondance e-POP
          /// </summary>
          /// <param name="url">https://www.plateforme.example/findFileData.do?fileType=genrha&amp;year=2015&amp;period=1&amp;statut=dgf&amp;champ=ssr&amp;finess=420000000</param>
          private static void DownloadData(string url, string RepTmp)
          {
              Stream stream = null;
              StreamWriter writer = null;

              try
              {
                  // Lets the window repaint before the blocking request.
                  Application.DoEvents();

                  // The proxy settings come from the same client configuration used for
                  // transmission.
                  EPOPClientConfiguration objePops = new EPOPClientConfiguration();
                  objePops.LoadFromFile();

                  // request server (open links to server etc.)
                  HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                  // -1 is the infinite timeout of HttpWebRequest, so a silent server blocks the UI
                  // thread indefinitely.
                  request.Timeout = -1;

                  // create proxy
                  if (objePops.UseProxy)
                  {
                      // With a proxy, credentials go through the proxy; without one, the current
                      // Windows credentials are sent to the server.
                      request.Proxy = Library.CreateProxy(objePops.UseProxy,
                                                          objePops.ProxyHost,
                                                          objePops.ProxyPort,
                                                          objePops.UseProxyAutentification,
                                                          objePops.ProxyUser,
                                                          objePops.ProxyPassword);
                  }
                  else
                  {
                      request.Credentials = CredentialCache.DefaultCredentials;
                  }

                  // get data stream
                  stream = request.GetResponse().GetResponseStream();

                  // An old file is removed before reading, so a "no stay" reply leaves no stale
                  // file behind.
                  if (File.Exists(RepTmp + "DPA.txt"))
                      File.Delete(RepTmp + @"DPA.txt");

                  string content = new StreamReader(stream).ReadToEnd();
                  try
                  {
                      // vérifier si le fichier contient "n'existe pas", dans ce cas on genere une exception pour indiquer l'abscence de correspondance ePop
                      if (content.IndexOf("n'existe pas") != -1)
                      {
                          // The message embeds the last 73 characters of the URL, the query
                          // parameters, for the user's reference.
                          throw new Exception("Votre établissement n’a aucun séjour cible pour cet indicateur, DPA=KO, " + url.Substring(url.Length - 73, 73));
                      }
                      writer = new StreamWriter(RepTmp + @"DPA.txt");
                      writer.Write(content);
                  }

                  catch
                  {
                      throw ;
                  }
              }
              catch (Exception ex)
              {
                  // The "no stay" error is not shown here because the caller's catch already
                  // displays it; every other error gets its own dialog before being rethrown.
                  if (!ex.Message.StartsWith("Votre établissement n’a aucun séjour"))
                  {
                      MessageBox.Show("Une erreur est survenue lors de la récupération du fichier DPA. Le problème est le suivant : " + ex.Message,
                      "DPA - Récupération du fichier DPA",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Information);
                  }
                  throw ;
              }
              finally
              {
                  // The writer is flushed and closed here, so the file is complete only once this
                  // method has returned.
                  if (stream != null)
                      stream.Dispose();
                  if (writer != null)
                  {
                      writer.Close();
                      writer.Dispose();
                  }
              }
          }
          private void btnQuitter_Click(object sender, EventArgs e)
          {
              Close();
          }
          #endregion

          #region Ancien tirage au sort
          /// <summary>
          /// Shows the draw selected in cbxdate. It finds the backup zip whose name holds the same
          /// timestamp, extracts it into RepertoireTravail + REP_FICHIERS, and loads the first .txt
          /// file into the grid sorted by NUMTAS. The grid is copied to the clipboard and the label
          /// shows the total, principal (P) and reserve (R) counts.
          /// </summary>
          private void AfficherCorrespondance(string YearOfData, string filter)
          {
              int TABCIBS_tot = 0;
              int TABCIBLE_PRIN_tot = 0;
              int TABCIBLE_RESV_tot = 0;
              bool tirageChoisi = false;
              try
              {
                  // The grid is cleared first, so a selection with no matching backup leaves it
                  // empty and the label at 0.
                  dataGridView1.DataSource = null;

                  string[] sauvegardes = Directory.GetFiles(Settings.Default.RepertoireSauvegarde, filter);

                  foreach (string sauv in sauvegardes)
                  {
                      try
                      {
                          string[] partiesNom = sauv.Replace(Settings.Default.RepertoireSauvegarde, "").Split(new char[] { '.' });

                          if (partiesNom[1] == YearOfData)
                          {
                              string date = partiesNom[3].Substring(0, 14);
                              DateTime DateTt = new DateTime(Convert.ToInt32(date.Substring(4, 4)), Convert.ToInt32(date.Substring(2, 2)), Convert.ToInt32(date.Substring(0, 2)), Convert.ToInt32(date.Substring(8, 2)), Convert.ToInt32(date.Substring(10, 2)), Convert.ToInt32(date.Substring(12, 2)));
                              if (cbxdate.SelectedIndex > -1)
                              {
                                  // The timestamp from the file name is compared to the date text
                                  // after '-' in the selected item, to the second, since both come
                                  // from the same format.
                                  if (DateTt.CompareTo(Convert.ToDateTime(cbxdate.SelectedItem.ToString().Split('-')[1].Trim())) == 0)
                                  {
                                      tirageChoisi = true;
                                      QuateviaZipNetLib objQuateviaZipLIB = new QuateviaZipNetLib();
                                      objQuateviaZipLIB.ZipFileName = sauv;
                                      // The extraction folder is wiped and recreated so that the
                                      // .txt search below finds only this zip's files.
                                      if (Directory.Exists(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_FICHIERS"]))
                                      {
                                          string[] FilesToDelete = Directory.GetFiles(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_FICHIERS"]);
                                          foreach (string fileToDelete in FilesToDelete)
                                          {
                                              File.Delete(fileToDelete);
                                          }
                                          Directory.Delete(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_FICHIERS"], true);
                                      }
                                      Directory.CreateDirectory(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_FICHIERS"]);
                                      objQuateviaZipLIB.OutputFolder = Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_FICHIERS"];
                                      objQuateviaZipLIB.Unzip();
                                      string[] ZipFileList = Directory.GetFiles(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_FICHIERS"]);

                                      foreach (string itemSauv in ZipFileList)
                                      {
                                          if (itemSauv.Contains(".txt"))
                                          {
                                              // Skips the header line and splits each row on tabs
                                              // into 13 columns. A row with fewer columns throws
                                              // once the query runs, which reaches the catch below
                                              // with tirageChoisi set and shows an error.
                                              var listeresultat = from item in File.ReadAllLines(itemSauv, System.Text.Encoding.Default).Skip(1)
                                                                  select new
                                                                  {
                                                                      FINESS = item.Split('\t')[0],
                                                                      DATEENT = item.Split('\t')[1],
                                                                      DATESORT = item.Split('\t')[2],
                                                                      IPPANO = item.Split('\t')[3],
                                                                      NUMADM = item.Split('\t')[4],
                                                                      NUMFINE = item.Split('\t')[5],
                                                                      NUMTAS = item.Split('\t')[6],
                                                                      VALIDGHM = item.Split('\t')[7],
                                                                      RESPGHM = item.Split('\t')[8],
                                                                      RESPOK = item.Split('\t')[9],
                                                                      PARITAIRE = item.Split('\t')[10],
                                                                      TYPECH = item.Split('\t')[11],
                                                                      TYPETAS = item.Split('\t')[12],
                                                                  };
                                              // NUMTAS is sorted as a number, so 10 comes after 9;
                                              // non-numeric values throw.
                                              dataGridView1.DataSource = listeresultat.OrderBy(c => Convert.ToInt32(c.NUMTAS)).ToList();

                                              #region Copie de la grille vers le presse-papier

                                              dataGridView1.SelectAll();
                                              // ClipboardCopyMode is set to include headers, so
                                              // the clipboard receives the column names followed
                                              // by every row.
                                              Clipboard.SetDataObject(dataGridView1.GetClipboardContent(), true);
                                              dataGridView1.ClearSelection();

                                              #endregion

                                              // Each Count runs the query again and reads the file
                                              // again; the grid keeps its own list from ToList.
                                              TABCIBS_tot = listeresultat.Count();
                                              TABCIBLE_PRIN_tot = listeresultat.Where(o => o.TYPECH == "P").Count();
                                              TABCIBLE_RESV_tot = listeresultat.Where(o => o.TYPECH == "R").Count();
                                              break;
                                          }
                                      }
                                      // Stops at the first matching backup, even when it holds no
                                      // .txt file.
                                      return;
                                  }
                              }
                          }
                      }
                      catch (Exception ex)
                      {
                          // Errors on backups before the chosen one are skipped silently; an error
                          // while loading the chosen one is shown and stops the search.
                          if (tirageChoisi)
                          {
                              MessageBox.Show("Erreur dans l'affichage du tirage au sort sélectionné" + Environment.NewLine + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                              return;
                          }
                      }
                  }
              }
              catch
              {
                  throw;
              }
              finally
              {
                  // Runs on every path, so the label shows 0 counts when nothing was loaded.
                  lblInfoTAS.Text = string.Format("NB DOSSIERS TAS : {0} [ECHANT PRINC : {1} + ECHANT RESERV : {2}]", TABCIBS_tot, TABCIBLE_PRIN_tot, TABCIBLE_RESV_tot);
              }
          }
          #endregion

          #region Ré-émission
          /// <summary>
          /// Permet de transmettre le fichier d'archive 
          /// </summary>
          private void TransmitArchive(string YearOfData)
          {
              try
              {
                  string archiveChoisie = string.Empty;
                  string[] zipReemetre = Directory.GetFiles(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_EXPORT"], "*.dpa_ssr.ipaqh.zip");

                  foreach (string arch in zipReemetre)
                  {
                      try
                      {
                          string[] partiesNom = arch.Replace(Settings.Default.RepertoireTravail + ConfigurationManager.AppSettings["REP_EXPORT"], "").Split(new char[] { '.' });
                          // The archive name keeps the stamp alone in part 3, e.g.
                          // "05032023140709", so Substring(0, 14) takes all of it.
                          string date = partiesNom[3].Substring(0, 14);

                          if (partiesNom[1] == YearOfData)
                          {
                              DateTime DateArcOK = new DateTime(Convert.ToInt32(date.Substring(4, 4)), Convert.ToInt32(date.Substring(2, 2)), Convert.ToInt32(date.Substring(0, 2)), Convert.ToInt32(date.Substring(8, 2)), Convert.ToInt32(date.Substring(10, 2)), Convert.ToInt32(date.Substring(12, 2)));
                              if (cbxdate.SelectedIndex > -1)
                              {
                                  if (DateArcOK.CompareTo(Convert.ToDateTime(cbxdate.SelectedItem.ToString().Split('-')[1].Trim())) == 0)
                                  {
                                      archiveChoisie = arch;
                                      break;
                                  }
                              }
                          }
                      }
                      catch
                      {

                      }
                  }

                  if (!string.IsNullOrEmpty(archiveChoisie))
                  {
                      EPOPClientConfiguration objePops = new EPOPClientConfiguration();
                      objePops.LoadFromFile();
                      // The archive is put in a basket and sent with the proxy and client settings
                      // loaded from the configuration file.
                      Basket objBasket = new Basket("");
                      objBasket.AddFile(archiveChoisie);
                      ClientTransmitter.TransmitBasket(objBasket, objePops);
                  }
              }
              catch
              { throw; }
          }

          /// <summary>
          /// Re-sends the selected draw after the same version check as a new draw; nothing is sent
          /// when no history entry is selected.
          /// </summary>
          private void btnReEmit_Click(object sender, EventArgs e)
          {
              try
              {
                  if (AfficheMessageVersion)
                  if (!ControlerVersionDispo())
                      return;

                  LogManager.trace("-------------------------------------------");
                  LogManager.trace("1-Début de la transmition de l'archive");

                  if (cbxdate.SelectedIndex > -1)
                  {
                      TransmitArchive(System.Configuration.ConfigurationManager.AppSettings["ANNEE"]);
                  }

                  LogManager.trace("2-Fin de la transmition de l'archive");
              }
              catch
              { throw; }
          }
          #endregion

          private void frmLotas_FormClosing(object sender, FormClosingEventArgs e)
          {
              // Inputs are saved on every close path, including Quitter and the window's close
              // box.
              SaveSettings();
          }

          /// <summary>
          /// Keeps the location box and the browse button editable only when the default location
          /// is not used.
          /// </summary>
          private void cbUseDefaultDir_CheckedChanged(object sender, EventArgs e)
          {
              btnExplorer.Enabled = !cbUseDefaultDir.Checked;
              txtEmplacement.Enabled = btnExplorer.Enabled;
          }

          private void txtEmplacement_MouseHover(object sender, EventArgs e)
          {
              // Shows the full path, which can be longer than the box.
              toolTip1.SetToolTip(this.txtEmplacement, this.txtEmplacement.Text);
          }

          private void cbxdate_SelectedIndexChanged(object sender, EventArgs e)
          {
              // Loads the grid for the newly selected draw, using the current FinessGeo to filter
              // the backups.
              AfficherCorrespondance(System.Configuration.ConfigurationManager.AppSettings["ANNEE"], FinessGeo + "*dpa_ssr.zip");
          }

          #region FinessGéographiques

          private void cbxFinessGeo_SelectedIndexChanged(object sender, EventArgs e)
          {
              // Ignored while the list is cleared or has no selection.
              if (cbxFinessGeo.SelectedIndex == -1)
                  return;
              // Items read "123456789 _ name", so the first 9 characters are the FINESS. The two
              // fixed items added in InitializeCbBoxFinessGEO follow the same layout.
              FinessGeo = cbxFinessGeo.SelectedItem.ToString().Substring(0, 9);
              Maj_LOF_Correspond(System.Configuration.ConfigurationManager.AppSettings["ANNEE"], FinessGeo + "*dpa_ssr.zip");
              AfficherCorrespondance(System.Configuration.ConfigurationManager.AppSettings["ANNEE"], FinessGeo + "*dpa_ssr.zip");
          }


          private void txtFINESS_Validating(object sender, System.ComponentModel.CancelEventArgs e)
          {
              // Rebuilds the site list when the field loses focus, after TextChanged has already
              // rebuilt it for the final text.
              cbxFinessGeo.Text = string.Empty;
              InitializeCbBoxFinessGEO(cbxFinessGeo, Application.StartupPath + "\\" + ConfigurationManager.AppSettings["RefFiness"], txtFINESS.Text, ConfigurationManager.AppSettings["ANNEE"]);
          }
          /// <summary>
          /// Fills cbChoixFinessGEO from the reference file with the distinct establishment FINESS
          /// of SSR rows for FinessPMSI. A site is kept only if a row has it as legal FINESS, with
          /// SSR "O" and the given year. A single entry is selected and also stored in FinessGeo.
          /// </summary>
          public void InitializeCbBoxFinessGEO(ComboBox cbChoixFinessGEO, string RefFiness, string FinessPMSI, string Annee)
          {
              try
              {
                  cbChoixFinessGEO.Items.Clear();
                  Quatevia.ControlFiness.CtrlFinessSrv finessSrv = new Quatevia.ControlFiness.CtrlFinessSrv(RefFiness);
                  var tmp = finessSrv.LstFinessReferentiel;
                  var tmpFinessGéo = finessSrv.RechListFinessParCol(Quatevia.ControlFiness.NomColonne.Finesspmsi, FinessPMSI).Where(el => el.Ssr == "O");

                  foreach (string fg in tmpFinessGéo.Select(f => f.NoFinessEta).Distinct())
                  {
                      // Candidate labels: the company names of every reference row that has this
                      // FINESS in any of its three FINESS columns; only the first is used.
                      IEnumerable<string> nomsSitesGeo = from item in tmp
                                                         where item.Finesspmsi == fg || item.NoFinessEta == fg || item.NoFinessJur == fg
                                                         select item.RaiSocEt;

                      if (finessSrv.RechListFinessParCol(Quatevia.ControlFiness.NomColonne.Nofinessjur, fg).Where(el => el.Ssr == "O" && el.Annee == Annee).Count() > 0)
                      {
                          // If no row supplies a name, ToArray()[0] throws; the catch then shows
                          // an error and the remaining sites are not added.
                          cbChoixFinessGEO.Items.Add(fg + " _ " + nomsSitesGeo.ToArray()[0]);
                      }
                  }

                  // For these two PMSI FINESS values a fixed entry with no name is added, keeping
                  // the "FINESS _ " layout that the Substring(0, 9) calls rely on.
                  if (FinessPMSI == "991922451")
                  {
                      cbChoixFinessGEO.Items.Add("991922453 _ ");
                  }
                  if (FinessPMSI == "992922454")
                  {
                      cbChoixFinessGEO.Items.Add("992922454 _ ");
                  }

                  // si un seul Finess géo, valider par défaut
                  if (cbChoixFinessGEO.Items.Count == 1)
                  {
                      // Selecting the only entry also raises cbxFinessGeo_SelectedIndexChanged,
                      // which refreshes the history and the grid for that site.
                      cbChoixFinessGEO.SelectedIndex = 0;
                      FinessGeo = cbChoixFinessGEO.SelectedItem.ToString().Substring(0, 9);
                  }
              }

              catch (Exception ex)
              {
                  MessageBox.Show("Erreur dans l'initialisation de la Liste des Finess Géographiques" + Environment.NewLine + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
          }

          #endregion

          private void txtFINESS_TextChanged(object sender, EventArgs e)
          {
              // Runs on every keystroke, so the site list is rebuilt for partial FINESS values as
              // well; these usually match no row and leave the list empty.
              cbxFinessGeo.Text = string.Empty;
              InitializeCbBoxFinessGEO(cbxFinessGeo, Application.StartupPath + "\\" + ConfigurationManager.AppSettings["RefFiness"], txtFINESS.Text, ConfigurationManager.AppSettings["ANNEE"]);
          }

          #region Composants

          /// <summary>
          /// Owns toolTip1, which is created with this container, so Dispose releases it together
          /// with the form.
          /// </summary>
          private System.ComponentModel.IContainer components = null;
          private System.Windows.Forms.FolderBrowserDialog fbdExplorer;
          private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
          private System.Windows.Forms.ToolStripMenuItem mniQuitter;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
          private System.Windows.Forms.ToolStripMenuItem mniaPropos;
          private System.Windows.Forms.ToolStripMenuItem mniManuel;
          private System.Windows.Forms.ToolStripMenuItem paramétrageToolStripMenuItem;
          private System.Windows.Forms.ToolStripMenuItem mniparam;
          private System.Windows.Forms.GroupBox grbIdentEtab;
          private System.Windows.Forms.Label lblFINESS;
          private System.Windows.Forms.TextBox txtFINESS;
          private System.Windows.Forms.RadioButton rdbdgf;
          private System.Windows.Forms.RadioButton rdboqn;
          private System.Windows.Forms.Button btnQuitter;
          private System.Windows.Forms.Button btnTraiterEnvoyer;
          private System.Windows.Forms.GroupBox groupBox1;
          private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem1;
          private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem;
          private System.Windows.Forms.ToolStripMenuItem paramétrageToolStripMenuItem1;
          private System.Windows.Forms.ToolStripMenuItem paramétrageEPopEtRépertoiresToolStripMenuItem;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
          private System.Windows.Forms.ToolStripMenuItem manuelToolStripMenuItem;
          private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem2;
          private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem1;
          private System.Windows.Forms.ToolStripMenuItem paramétrageToolStripMenuItem2;
          private System.Windows.Forms.ToolStripMenuItem paramétrageEPopEtRépertoiresToolStripMenuItem1;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
          private System.Windows.Forms.ToolStripMenuItem manuelToolStripMenuItem1;
          private System.Windows.Forms.MenuStrip menuStrip1;
          private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem3;
          private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem2;
          private System.Windows.Forms.ToolStripMenuItem paramétrageToolStripMenuItem3;
          private System.Windows.Forms.ToolStripMenuItem paramétrageEPopEtRépertoiresToolStripMenuItem2;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
          private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
          private System.Windows.Forms.ToolStripMenuItem manuelToolStripMenuItem2;
          /// <summary>
          /// History list of draws, with items "FINESS- date" filled by Maj_LOF_Correspond; the
          /// selected item decides what is shown and what TransmitArchive sends.
          /// </summary>
          private System.Windows.Forms.ComboBox cbxdate;
          private System.Windows.Forms.Button btnReEmit;
          private System.Windows.Forms.Label label2;
          private System.Windows.Forms.ToolTip toolTip1;
          /// <summary>
          /// Read-only grid bound to the rows of the selected draw; its contents are copied to the
          /// clipboard each time it is loaded.
          /// </summary>
          private System.Windows.Forms.DataGridView dataGridView1;
          private System.Windows.Forms.Label label3;
          private System.Windows.Forms.GroupBox groupBox2;
          private System.Windows.Forms.Button btnExplorer;
          private System.Windows.Forms.TextBox txtEmplacement;
          private System.Windows.Forms.CheckBox cbUseDefaultDir;
          /// <summary>
          /// Shows the record counts of the displayed draw, written by AfficherCorrespondance on
          /// every call.
          /// </summary>
          private System.Windows.Forms.Label lblInfoTAS;
          private System.Windows.Forms.Label label1;
          /// <summary>
          /// Drop-down list only, so the user can pick only a site built by
          /// InitializeCbBoxFinessGEO.
          /// </summary>
          private System.Windows.Forms.ComboBox cbxFinessGeo;

          /// <summary>
          /// Releases the components container and the tooltip it owns before the base form
          /// disposes its controls.
          /// </summary>
          protected override void Dispose(bool disposing)
          {
              if (disposing && (components != null))
              {
                  components.Dispose();
              }
              base.Dispose(disposing);
          }

          /// <summary>
          /// Designer layout. Only menuStrip1 and the items under it are shown as the main menu;
          /// its Quitter, Paramétrage, A propos and Manuel items route to the same handlers as the
          /// other menu items. txtFINESS is limited to 9 characters, and DGF plus the default
          /// location start checked until RestoreSettings applies the saved values.
          /// </summary>
          private void InitializeComponent()
          {
              this.components = new System.ComponentModel.Container();
              System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLotas));
              this.fbdExplorer = new System.Windows.Forms.FolderBrowserDialog();
              this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.mniQuitter = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.mniparam = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
              this.mniaPropos = new System.Windows.Forms.ToolStripMenuItem();
              this.mniManuel = new System.Windows.Forms.ToolStripMenuItem();
              this.grbIdentEtab = new System.Windows.Forms.GroupBox();
              this.rdbdgf = new System.Windows.Forms.RadioButton();
              this.rdboqn = new System.Windows.Forms.RadioButton();
              this.txtFINESS = new System.Windows.Forms.TextBox();
              this.lblFINESS = new System.Windows.Forms.Label();
              this.btnQuitter = new System.Windows.Forms.Button();
              this.btnTraiterEnvoyer = new System.Windows.Forms.Button();
              this.groupBox1 = new System.Windows.Forms.GroupBox();
              this.label1 = new System.Windows.Forms.Label();
              this.cbxFinessGeo = new System.Windows.Forms.ComboBox();
              this.dataGridView1 = new System.Windows.Forms.DataGridView();
              this.label3 = new System.Windows.Forms.Label();
              this.btnReEmit = new System.Windows.Forms.Button();
              this.cbxdate = new System.Windows.Forms.ComboBox();
              this.fichierToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
              this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageEPopEtRépertoiresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
              this.manuelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.fichierToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
              this.quitterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageEPopEtRépertoiresToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
              this.manuelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
              this.menuStrip1 = new System.Windows.Forms.MenuStrip();
              this.fichierToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
              this.quitterToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
              this.paramétrageEPopEtRépertoiresToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
              this.manuelToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
              this.label2 = new System.Windows.Forms.Label();
              this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
              this.groupBox2 = new System.Windows.Forms.GroupBox();
              this.btnExplorer = new System.Windows.Forms.Button();
              this.txtEmplacement = new System.Windows.Forms.TextBox();
              this.cbUseDefaultDir = new System.Windows.Forms.CheckBox();
              this.lblInfoTAS = new System.Windows.Forms.Label();
              this.grbIdentEtab.SuspendLayout();
              this.groupBox1.SuspendLayout();
              ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
              this.menuStrip1.SuspendLayout();
              this.groupBox2.SuspendLayout();
              this.SuspendLayout();
              // 
              // fichierToolStripMenuItem
              // 
              this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.mniQuitter});
              this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
              this.fichierToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
              this.fichierToolStripMenuItem.Text = "Fichier";
              // 
              // mniQuitter
              // 
              this.mniQuitter.Name = "mniQuitter";
              this.mniQuitter.Size = new System.Drawing.Size(111, 22);
              this.mniQuitter.Text = "Quitter";
              this.mniQuitter.Click += new System.EventHandler(this.mniQuitter_Click);
              // 
              // paramétrageToolStripMenuItem
              // 
              this.paramétrageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.mniparam});
              this.paramétrageToolStripMenuItem.Name = "paramétrageToolStripMenuItem";
              this.paramétrageToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
              this.paramétrageToolStripMenuItem.Text = "Paramétrage";
              // 
              // mniparam
              // 
              this.mniparam.Name = "mniparam";
              this.mniparam.Size = new System.Drawing.Size(248, 22);
              this.mniparam.Text = "Paramétrage e-Pop et répertoires";
              this.mniparam.Click += new System.EventHandler(this.mniparam_Click);
              // 
              // toolStripMenuItem1
              // 
              this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.mniaPropos,
              this.mniManuel});
              this.toolStripMenuItem1.Name = "toolStripMenuItem1";
              this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
              this.toolStripMenuItem1.Text = "?";
              // 
              // mniaPropos
              // 
              this.mniaPropos.Name = "mniaPropos";
              this.mniaPropos.Size = new System.Drawing.Size(169, 22);
              this.mniaPropos.Text = "A Propos";
              this.mniaPropos.Click += new System.EventHandler(this.mniaPropos_Click);
              // 
              // mniManuel
              // 
              this.mniManuel.Name = "mniManuel";
              this.mniManuel.Size = new System.Drawing.Size(169, 22);
              this.mniManuel.Text = "Manuel utilisateur";
              this.mniManuel.Click += new System.EventHandler(this.mniManuel_Click);
              // 
              // grbIdentEtab
              // 
              this.grbIdentEtab.Controls.Add(this.rdbdgf);
              this.grbIdentEtab.Controls.Add(this.rdboqn);
              this.grbIdentEtab.Controls.Add(this.txtFINESS);
              this.grbIdentEtab.Controls.Add(this.lblFINESS);
              this.grbIdentEtab.Location = new System.Drawing.Point(12, 34);
              this.grbIdentEtab.Name = "grbIdentEtab";
              this.grbIdentEtab.Size = new System.Drawing.Size(214, 70);
              this.grbIdentEtab.TabIndex = 1;
              this.grbIdentEtab.TabStop = false;
              this.grbIdentEtab.Text = "Identification établissement";
              // 
              // rdbdgf
              // 
              this.rdbdgf.AutoSize = true;
              this.rdbdgf.Checked = true;
              this.rdbdgf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.rdbdgf.Location = new System.Drawing.Point(12, 47);
              this.rdbdgf.Name = "rdbdgf";
              this.rdbdgf.Size = new System.Drawing.Size(46, 17);
              this.rdbdgf.TabIndex = 2;
              this.rdbdgf.TabStop = true;
              this.rdbdgf.Text = "DGF";
              this.rdbdgf.UseVisualStyleBackColor = true;
              // 
              // rdboqn
              // 
              this.rdboqn.AutoSize = true;
              this.rdboqn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.rdboqn.Location = new System.Drawing.Point(90, 47);
              this.rdboqn.Name = "rdboqn";
              this.rdboqn.Size = new System.Drawing.Size(48, 17);
              this.rdboqn.TabIndex = 3;
              this.rdboqn.TabStop = true;
              this.rdboqn.Text = "OQN";
              this.rdboqn.UseVisualStyleBackColor = true;
              // 
              // txtFINESS
              // 
              this.txtFINESS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
              this.txtFINESS.Location = new System.Drawing.Point(68, 20);
              this.txtFINESS.MaxLength = 9;
              this.txtFINESS.Name = "txtFINESS";
              this.txtFINESS.Size = new System.Drawing.Size(125, 20);
              this.txtFINESS.TabIndex = 1;
              this.txtFINESS.TextChanged += new System.EventHandler(this.txtFINESS_TextChanged);
              this.txtFINESS.Validating += new System.ComponentModel.CancelEventHandler(this.txtFINESS_Validating);
              // 
              // lblFINESS
              // 
              this.lblFINESS.AutoSize = true;
              this.lblFINESS.Location = new System.Drawing.Point(7, 24);
              this.lblFINESS.Name = "lblFINESS";
              this.lblFINESS.Size = new System.Drawing.Size(54, 13);
              this.lblFINESS.TabIndex = 0;
              this.lblFINESS.Text = "FINESS : ";
              // 
              // btnQuitter
              // 
              this.btnQuitter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.btnQuitter.Image = LOTAS.Properties.Resources.StopHS;
              this.btnQuitter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
              this.btnQuitter.Location = new System.Drawing.Point(523, 520);
              this.btnQuitter.Name = "btnQuitter";
              this.btnQuitter.Size = new System.Drawing.Size(110, 23);
              this.btnQuitter.TabIndex = 7;
              this.btnQuitter.Text = "Quitter";
              this.btnQuitter.UseVisualStyleBackColor = true;
              this.btnQuitter.Click += new System.EventHandler(this.btnQuitter_Click);
              // 
              // btnTraiterEnvoyer
              // 
              this.btnTraiterEnvoyer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.btnTraiterEnvoyer.Image = LOTAS.Properties.Resources.RepeatHS;
              this.btnTraiterEnvoyer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
              this.btnTraiterEnvoyer.Location = new System.Drawing.Point(287, 53);
              this.btnTraiterEnvoyer.Name = "btnTraiterEnvoyer";
              this.btnTraiterEnvoyer.Size = new System.Drawing.Size(317, 23);
              this.btnTraiterEnvoyer.TabIndex = 6;
              this.btnTraiterEnvoyer.Text = "Nouveau tirage au sort";
              this.btnTraiterEnvoyer.UseVisualStyleBackColor = true;
              this.btnTraiterEnvoyer.Click += new System.EventHandler(this.btnTraiterEnvoyer_Click);
              // 
              // groupBox1
              // 
              this.groupBox1.Controls.Add(this.label1);
              this.groupBox1.Controls.Add(this.cbxFinessGeo);
              this.groupBox1.Controls.Add(this.dataGridView1);
              this.groupBox1.Controls.Add(this.label3);
              this.groupBox1.Controls.Add(this.btnReEmit);
              this.groupBox1.Controls.Add(this.cbxdate);
              this.groupBox1.Controls.Add(this.btnTraiterEnvoyer);
              this.groupBox1.Location = new System.Drawing.Point(13, 110);
              this.groupBox1.Name = "groupBox1";
              this.groupBox1.Size = new System.Drawing.Size(620, 407);
              this.groupBox1.TabIndex = 5;
              this.groupBox1.TabStop = false;
              this.groupBox1.Text = "Tirages au sort";
              // 
              // label1
              // 
              this.label1.AutoSize = true;
              this.label1.Location = new System.Drawing.Point(13, 23);
              this.label1.Name = "label1";
              this.label1.Size = new System.Drawing.Size(157, 13);
              this.label1.TabIndex = 19;
              this.label1.Text = "Liste des Finess Géographiques";
              // 
              // cbxFinessGeo
              // 
              this.cbxFinessGeo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
              this.cbxFinessGeo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.cbxFinessGeo.FormattingEnabled = true;
              this.cbxFinessGeo.Location = new System.Drawing.Point(176, 20);
              this.cbxFinessGeo.Name = "cbxFinessGeo";
              this.cbxFinessGeo.Size = new System.Drawing.Size(432, 21);
              this.cbxFinessGeo.TabIndex = 18;
              this.cbxFinessGeo.SelectedIndexChanged += new System.EventHandler(this.cbxFinessGeo_SelectedIndexChanged);
              // 
              // dataGridView1
              // 
              this.dataGridView1.AllowUserToAddRows = false;
              this.dataGridView1.AllowUserToDeleteRows = false;
              this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
              this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
              this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
              this.dataGridView1.Location = new System.Drawing.Point(3, 112);
              this.dataGridView1.Name = "dataGridView1";
              this.dataGridView1.ReadOnly = true;
              this.dataGridView1.RowHeadersVisible = false;
              this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
              this.dataGridView1.Size = new System.Drawing.Size(614, 292);
              this.dataGridView1.TabIndex = 15;
              // 
              // label3
              // 
              this.label3.AutoSize = true;
              this.label3.Location = new System.Drawing.Point(9, 68);
              this.label3.Name = "label3";
              this.label3.Size = new System.Drawing.Size(143, 13);
              this.label3.TabIndex = 7;
              this.label3.Text = "Historique des tirages au sort";
              // 
              // btnReEmit
              // 
              this.btnReEmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.btnReEmit.Image = LOTAS.Properties.Resources.GoToNextHS;
              this.btnReEmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
              this.btnReEmit.Location = new System.Drawing.Point(287, 82);
              this.btnReEmit.Name = "btnReEmit";
              this.btnReEmit.Size = new System.Drawing.Size(317, 23);
              this.btnReEmit.TabIndex = 4;
              this.btnReEmit.Text = "Transmettre vers QUALHAS le tirage au sort sélectionné";
              this.btnReEmit.UseVisualStyleBackColor = true;
              this.btnReEmit.Click += new System.EventHandler(this.btnReEmit_Click);
              // 
              // cbxdate
              // 
              this.cbxdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.cbxdate.FormattingEnabled = true;
              this.cbxdate.Location = new System.Drawing.Point(12, 84);
              this.cbxdate.Name = "cbxdate";
              this.cbxdate.Size = new System.Drawing.Size(269, 21);
              this.cbxdate.TabIndex = 3;
              this.cbxdate.SelectedIndexChanged += new System.EventHandler(this.cbxdate_SelectedIndexChanged);
              // 
              // fichierToolStripMenuItem1
              // 
              this.fichierToolStripMenuItem1.Name = "fichierToolStripMenuItem1";
              this.fichierToolStripMenuItem1.Size = new System.Drawing.Size(50, 20);
              this.fichierToolStripMenuItem1.Text = "Fichier";
              // 
              // quitterToolStripMenuItem
              // 
              this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
              this.quitterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
              this.quitterToolStripMenuItem.Text = "Quitter";
              this.quitterToolStripMenuItem.Click += new System.EventHandler(this.mniQuitter_Click);
              // 
              // paramétrageToolStripMenuItem1
              // 
              this.paramétrageToolStripMenuItem1.Name = "paramétrageToolStripMenuItem1";
              this.paramétrageToolStripMenuItem1.Size = new System.Drawing.Size(81, 20);
              this.paramétrageToolStripMenuItem1.Text = "Paramétrage";
              // 
              // paramétrageEPopEtRépertoiresToolStripMenuItem
              // 
              this.paramétrageEPopEtRépertoiresToolStripMenuItem.Name = "paramétrageEPopEtRépertoiresToolStripMenuItem";
              this.paramétrageEPopEtRépertoiresToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
              this.paramétrageEPopEtRépertoiresToolStripMenuItem.Text = "Paramétrage e-Pop et répertoires";
              this.paramétrageEPopEtRépertoiresToolStripMenuItem.Click += new System.EventHandler(this.mniparam_Click);
              // 
              // toolStripMenuItem2
              // 
              this.toolStripMenuItem2.Name = "toolStripMenuItem2";
              this.toolStripMenuItem2.Size = new System.Drawing.Size(24, 20);
              this.toolStripMenuItem2.Text = "?";
              // 
              // toolStripMenuItem4
              // 
              this.toolStripMenuItem4.Name = "toolStripMenuItem4";
              this.toolStripMenuItem4.Size = new System.Drawing.Size(152, 22);
              this.toolStripMenuItem4.Text = "A propos";
              this.toolStripMenuItem4.Click += new System.EventHandler(this.mniaPropos_Click);
              // 
              // manuelToolStripMenuItem
              // 
              this.manuelToolStripMenuItem.Name = "manuelToolStripMenuItem";
              this.manuelToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
              this.manuelToolStripMenuItem.Text = "Manuel";
              this.manuelToolStripMenuItem.Click += new System.EventHandler(this.mniManuel_Click);
              // 
              // fichierToolStripMenuItem2
              // 
              this.fichierToolStripMenuItem2.Name = "fichierToolStripMenuItem2";
              this.fichierToolStripMenuItem2.Size = new System.Drawing.Size(50, 20);
              this.fichierToolStripMenuItem2.Text = "Fichier";
              // 
              // quitterToolStripMenuItem1
              // 
              this.quitterToolStripMenuItem1.Name = "quitterToolStripMenuItem1";
              this.quitterToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
              this.quitterToolStripMenuItem1.Text = "Quitter";
              this.quitterToolStripMenuItem1.Click += new System.EventHandler(this.mniQuitter_Click);
              // 
              // paramétrageToolStripMenuItem2
              // 
              this.paramétrageToolStripMenuItem2.Name = "paramétrageToolStripMenuItem2";
              this.paramétrageToolStripMenuItem2.Size = new System.Drawing.Size(81, 20);
              this.paramétrageToolStripMenuItem2.Text = "Paramétrage";
              // 
              // paramétrageEPopEtRépertoiresToolStripMenuItem1
              // 
              this.paramétrageEPopEtRépertoiresToolStripMenuItem1.Name = "paramétrageEPopEtRépertoiresToolStripMenuItem1";
              this.paramétrageEPopEtRépertoiresToolStripMenuItem1.Size = new System.Drawing.Size(243, 22);
              this.paramétrageEPopEtRépertoiresToolStripMenuItem1.Text = "Paramétrage ePop et répertoires";
              this.paramétrageEPopEtRépertoiresToolStripMenuItem1.Click += new System.EventHandler(this.mniparam_Click);
              // 
              // toolStripMenuItem3
              // 
              this.toolStripMenuItem3.Name = "toolStripMenuItem3";
              this.toolStripMenuItem3.Size = new System.Drawing.Size(24, 20);
              this.toolStripMenuItem3.Text = "?";
              // 
              // toolStripMenuItem6
              // 
              this.toolStripMenuItem6.Name = "toolStripMenuItem6";
              this.toolStripMenuItem6.Size = new System.Drawing.Size(152, 22);
              this.toolStripMenuItem6.Text = "A propos";
              this.toolStripMenuItem6.Click += new System.EventHandler(this.mniaPropos_Click);
              // 
              // manuelToolStripMenuItem1
              // 
              this.manuelToolStripMenuItem1.Name = "manuelToolStripMenuItem1";
              this.manuelToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
              this.manuelToolStripMenuItem1.Text = "Manuel";
              this.manuelToolStripMenuItem1.Click += new System.EventHandler(this.mniManuel_Click);
              // 
              // menuStrip1
              // 
              this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.fichierToolStripMenuItem3,
              this.paramétrageToolStripMenuItem3,
              this.toolStripMenuItem5});
              this.menuStrip1.Location = new System.Drawing.Point(0, 0);
              this.menuStrip1.Name = "menuStrip1";
              this.menuStrip1.Size = new System.Drawing.Size(645, 24);
              this.menuStrip1.TabIndex = 0;
              this.menuStrip1.Text = "menuStrip1";
              // 
              // fichierToolStripMenuItem3
              // 
              this.fichierToolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.quitterToolStripMenuItem2});
              this.fichierToolStripMenuItem3.Name = "fichierToolStripMenuItem3";
              this.fichierToolStripMenuItem3.Size = new System.Drawing.Size(54, 20);
              this.fichierToolStripMenuItem3.Text = "Fichier";
              // 
              // quitterToolStripMenuItem2
              // 
              this.quitterToolStripMenuItem2.Name = "quitterToolStripMenuItem2";
              this.quitterToolStripMenuItem2.Size = new System.Drawing.Size(111, 22);
              this.quitterToolStripMenuItem2.Text = "Quitter";
              this.quitterToolStripMenuItem2.Click += new System.EventHandler(this.mniQuitter_Click);
              // 
              // paramétrageToolStripMenuItem3
              // 
              this.paramétrageToolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.paramétrageEPopEtRépertoiresToolStripMenuItem2});
              this.paramétrageToolStripMenuItem3.Name = "paramétrageToolStripMenuItem3";
              this.paramétrageToolStripMenuItem3.Size = new System.Drawing.Size(86, 20);
              this.paramétrageToolStripMenuItem3.Text = "Paramétrage";
              // 
              // paramétrageEPopEtRépertoiresToolStripMenuItem2
              // 
              this.paramétrageEPopEtRépertoiresToolStripMenuItem2.Name = "paramétrageEPopEtRépertoiresToolStripMenuItem2";
              this.paramétrageEPopEtRépertoiresToolStripMenuItem2.Size = new System.Drawing.Size(250, 22);
              this.paramétrageEPopEtRépertoiresToolStripMenuItem2.Text = "Paramétrage e-POP et répertoires";
              this.paramétrageEPopEtRépertoiresToolStripMenuItem2.Click += new System.EventHandler(this.mniparam_Click);
              // 
              // toolStripMenuItem5
              // 
              this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
              this.toolStripMenuItem8,
              this.manuelToolStripMenuItem2});
              this.toolStripMenuItem5.Name = "toolStripMenuItem5";
              this.toolStripMenuItem5.Size = new System.Drawing.Size(24, 20);
              this.toolStripMenuItem5.Text = "?";
              // 
              // toolStripMenuItem8
              // 
              this.toolStripMenuItem8.Name = "toolStripMenuItem8";
              this.toolStripMenuItem8.Size = new System.Drawing.Size(122, 22);
              this.toolStripMenuItem8.Text = "A propos";
              this.toolStripMenuItem8.Click += new System.EventHandler(this.mniaPropos_Click);
              // 
              // manuelToolStripMenuItem2
              // 
              this.manuelToolStripMenuItem2.Name = "manuelToolStripMenuItem2";
              this.manuelToolStripMenuItem2.Size = new System.Drawing.Size(122, 22);
              this.manuelToolStripMenuItem2.Text = "Manuel";
              this.manuelToolStripMenuItem2.Click += new System.EventHandler(this.mniManuel_Click);
              // 
              // label2
              // 
              this.label2.AutoSize = true;
              this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
              this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
              this.label2.ForeColor = System.Drawing.Color.LimeGreen;
              this.label2.Location = new System.Drawing.Point(578, 34);
              this.label2.Name = "label2";
              this.label2.Size = new System.Drawing.Size(53, 26);
              this.label2.TabIndex = 11;
              this.label2.Text = "DPA";
              this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
              // 
              // groupBox2
              // 
              this.groupBox2.Controls.Add(this.btnExplorer);
              this.groupBox2.Controls.Add(this.txtEmplacement);
              this.groupBox2.Controls.Add(this.cbUseDefaultDir);
              this.groupBox2.Location = new System.Drawing.Point(229, 34);
              this.groupBox2.Name = "groupBox2";
              this.groupBox2.Size = new System.Drawing.Size(343, 70);
              this.groupBox2.TabIndex = 12;
              this.groupBox2.TabStop = false;
              this.groupBox2.Text = "Emplacement des archives GENRHA ou AGRAF";
              // 
              // btnExplorer
              // 
              this.btnExplorer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
              this.btnExplorer.Image = ((System.Drawing.Image)(resources.GetObject("btnExplorer.Image")));
              this.btnExplorer.Location = new System.Drawing.Point(301, 31);
              this.btnExplorer.Name = "btnExplorer";
              this.btnExplorer.Size = new System.Drawing.Size(29, 29);
              this.btnExplorer.TabIndex = 14;
              this.btnExplorer.UseVisualStyleBackColor = true;
              this.btnExplorer.Click += new System.EventHandler(this.btnExplorer_Click);
              // 
              // txtEmplacement
              // 
              this.txtEmplacement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
              this.txtEmplacement.Location = new System.Drawing.Point(6, 39);
              this.txtEmplacement.Name = "txtEmplacement";
              this.txtEmplacement.Size = new System.Drawing.Size(289, 20);
              this.txtEmplacement.TabIndex = 13;
              this.txtEmplacement.MouseHover += new System.EventHandler(this.txtEmplacement_MouseHover);
              // 
              // cbUseDefaultDir
              // 
              this.cbUseDefaultDir.AutoSize = true;
              this.cbUseDefaultDir.Checked = true;
              this.cbUseDefaultDir.CheckState = System.Windows.Forms.CheckState.Checked;
              this.cbUseDefaultDir.Location = new System.Drawing.Point(6, 20);
              this.cbUseDefaultDir.Name = "cbUseDefaultDir";
              this.cbUseDefaultDir.Size = new System.Drawing.Size(248, 17);
              this.cbUseDefaultDir.TabIndex = 12;
              this.cbUseDefaultDir.Text = "Utiliser l'emplacement par défaut (recommandé)";
              this.cbUseDefaultDir.UseVisualStyleBackColor = true;
              this.cbUseDefaultDir.CheckedChanged += new System.EventHandler(this.cbUseDefaultDir_CheckedChanged);
              // 
              // lblInfoTAS
              // 
              this.lblInfoTAS.AutoSize = true;
              this.lblInfoTAS.BackColor = System.Drawing.Color.Orange;
              this.lblInfoTAS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
              this.lblInfoTAS.ForeColor = System.Drawing.Color.White;
              this.lblInfoTAS.Location = new System.Drawing.Point(13, 525);
              this.lblInfoTAS.Name = "lblInfoTAS";
              this.lblInfoTAS.Size = new System.Drawing.Size(0, 13);
              this.lblInfoTAS.TabIndex = 13;
              // 
              // frmLotas
              // 
              this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
              this.BackColor = System.Drawing.Color.PaleGreen;
              this.ClientSize = new System.Drawing.Size(645, 551);
              this.Controls.Add(this.lblInfoTAS);
              this.Controls.Add(this.groupBox2);
              this.Controls.Add(this.label2);
              this.Controls.Add(this.groupBox1);
              this.Controls.Add(this.btnQuitter);
              this.Controls.Add(this.grbIdentEtab);
              this.Controls.Add(this.menuStrip1);
              this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
              this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
              this.MainMenuStrip = this.menuStrip1;
              this.MaximizeBox = false;
              this.Name = "frmLotas";
              this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
              this.Text = "LOTAS";
              this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLotas_FormClosing);
              this.Load += new System.EventHandler(this.frmLotas_Load);
              this.grbIdentEtab.ResumeLayout(false);
              this.grbIdentEtab.PerformLayout();
              this.groupBox1.ResumeLayout(false);
              this.groupBox1.PerformLayout();
              ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
              this.menuStrip1.ResumeLayout(false);
              this.menuStrip1.PerformLayout();
              this.groupBox2.ResumeLayout(false);
              this.groupBox2.PerformLayout();
              this.ResumeLayout(false);
              this.PerformLayout();
          }

          #endregion
      }
  }
