// Remplace la bibliothèque Quatevia.Outils.ParamRep de l'éditeur (non publiée) : fichier de paramètres, export et import.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Quatevia.Outils.ParamRep
{
    /// <summary>
    /// Paramétrage des répertoires, rangé sous LocalApplicationData\ATIH.
    /// </summary>
    public static class ParamRepertoire
    {
        private static string RepertoireParametres
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ATIH"); }
        }

        /// <summary>
        /// Écrit les deux répertoires dans le fichier de paramètres.
        /// </summary>
        public static void SaveParamRepertoire(string repertoireTravail, string repertoireSauvegarde)
        {
            Directory.CreateDirectory(RepertoireParametres);
            File.WriteAllLines(Path.Combine(RepertoireParametres, "ParamRepertoire.txt"),
                new[] { "RepertoireTravail=" + repertoireTravail, "RepertoireSauvegarde=" + repertoireSauvegarde });
        }

        /// <summary>
        /// Vrai seulement si l'on peut écrire dans le répertoire.
        /// </summary>
        public static bool VerifAuthorisationRep(string repertoire)
        {
            try
            {
                string essai = Path.Combine(repertoire, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(essai, string.Empty);
                File.Delete(essai);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recopie le contenu de l'ancien répertoire de travail dans le nouveau.
        /// </summary>
        public static void CopierVersRepertoire(string source, string destination)
        {
            if (!Directory.Exists(source))
            {
                return;
            }
            Directory.CreateDirectory(destination);
            foreach (string fichier in Directory.GetFiles(source))
            {
                File.Copy(fichier, Path.Combine(destination, Path.GetFileName(fichier)), true);
            }
            foreach (string repertoire in Directory.GetDirectories(source))
            {
                CopierVersRepertoire(repertoire, Path.Combine(destination, Path.GetFileName(repertoire)));
            }
        }

        /// <summary>
        /// Met les fichiers de paramètres (répertoires, configuration ePOP) dans une archive zip.
        /// </summary>
        public static bool ExporterParametre(string application, string fichierZip)
        {
            try
            {
                Directory.CreateDirectory(RepertoireParametres);
                if (File.Exists(fichierZip))
                {
                    File.Delete(fichierZip);
                }
                ZipFile.CreateFromDirectory(RepertoireParametres, fichierZip);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Extrait les fichiers de paramètres d'une archive exportée dans le répertoire donné.
        /// </summary>
        public static bool ImporterParametre(string fichierZip, string repertoire)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(fichierZip))
                {
                    foreach (ZipArchiveEntry entree in archive.Entries.Where(z => z.Name.Length > 0))
                    {
                        string cible = Path.Combine(repertoire, entree.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(cible));
                        entree.ExtractToFile(cible, true);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
