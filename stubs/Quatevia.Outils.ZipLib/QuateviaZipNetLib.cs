// Remplace la bibliothèque Quatevia.Outils.ZipLib de l'éditeur (non publiée) : compression par System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Quatevia.Outils.ZipLib
{
    /// <summary>
    /// Création et extraction d'archives zip.
    /// </summary>
    public class QuateviaZipNetLib
    {
        private readonly List<string> _fichiers = new List<string>();

        /// <summary>
        /// Chemin de l'archive à écrire ou à extraire.
        /// </summary>
        public string ZipFileName { get; set; }

        /// <summary>
        /// Répertoire où Unzip extrait l'archive.
        /// </summary>
        public string OutputFolder { get; set; }

        /// <summary>
        /// Ajoute un fichier à l'archive, rangé sous son nom de fichier.
        /// </summary>
        public void AddFileToZip(string chemin)
        {
            _fichiers.Add(chemin);
        }

        /// <summary>
        /// Écrit ZipFileName avec les fichiers ajoutés.
        /// </summary>
        public void Zip()
        {
            using (ZipArchive archive = ZipFile.Open(ZipFileName, ZipArchiveMode.Create))
            {
                foreach (string fichier in _fichiers)
                {
                    archive.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                }
            }
        }

        /// <summary>
        /// Extrait ZipFileName dans OutputFolder.
        /// </summary>
        public void Unzip()
        {
            ZipFile.ExtractToDirectory(ZipFileName, OutputFolder);
        }
    }
}
