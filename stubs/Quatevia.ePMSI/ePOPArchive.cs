// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : construction d'une archive ePOP.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Quatevia.ePMSI
{
    /// <summary>
    /// Archive ePOP : un zip qui contient le fichier de données (zip des fichiers ajoutés) et un descripteur.
    /// </summary>
    public class ePOPArchive
    {
        private readonly List<string> _fichiers = new List<string>();

        public string Annee { get; set; }
        public string ApplicationCible { get; set; }
        public string ApplicationGeneratrice { get; set; }
        public string ArchiveFilePath { get; set; }
        public string ChampPMSI { get; set; }
        public string Statut { get; set; }
        public string Finess { get; set; }
        public string Periode { get; set; }
        public string TypeArchive { get; set; }
        public string ArchiveID { get; set; }
        public string DatafileName { get; set; }
        public string Commentaire { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string RepertoireTemporaire { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }

        public void ajoutFichier(string chemin)
        {
            _fichiers.Add(chemin);
        }

        /// <summary>
        /// Écrit ArchiveFilePath, préparée dans RepertoireTemporaire.
        /// </summary>
        public void construitArchive()
        {
            string preparation = Path.Combine(RepertoireTemporaire, ArchiveID);
            Directory.CreateDirectory(preparation);
            try
            {
                using (ZipArchive donnees = ZipFile.Open(Path.Combine(preparation, DatafileName), ZipArchiveMode.Create))
                {
                    foreach (string fichier in _fichiers)
                    {
                        donnees.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                    }
                }
                new XElement("archive", GetType().GetProperties().Where(p => p.Name != "RepertoireTemporaire" && p.Name != "ArchiveFilePath")
                    .Select(p => new XElement(p.Name, p.GetValue(this)))).Save(Path.Combine(preparation, "descripteur.xml"));
                if (File.Exists(ArchiveFilePath))
                {
                    File.Delete(ArchiveFilePath);
                }
                ZipFile.CreateFromDirectory(preparation, ArchiveFilePath);
            }
            finally
            {
                Directory.Delete(preparation, true);
            }
        }
    }
}
