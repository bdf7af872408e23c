// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : configuration du client ePOP (proxy).
using System;
using System.IO;
using System.Xml.Serialization;

namespace Quatevia.ePMSI
{
    /// <summary>
    /// Réglages de connexion à la plateforme, gardés sous LocalApplicationData\ATIH.
    /// </summary>
    public class EPOPClientConfiguration
    {
        public bool UseProxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public bool UseProxyAutentification { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }

        private static string Fichier
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ATIH", "ePOPClientConfiguration.xml"); }
        }

        /// <summary>
        /// Relit les réglages enregistrés ; sans fichier, les réglages restent ceux par défaut.
        /// </summary>
        public void LoadFromFile()
        {
            if (!File.Exists(Fichier))
            {
                return;
            }
            EPOPClientConfiguration lue;
            using (StreamReader lecteur = new StreamReader(Fichier))
            {
                lue = (EPOPClientConfiguration)new XmlSerializer(typeof(EPOPClientConfiguration)).Deserialize(lecteur);
            }
            UseProxy = lue.UseProxy;
            ProxyHost = lue.ProxyHost;
            ProxyPort = lue.ProxyPort;
            UseProxyAutentification = lue.UseProxyAutentification;
            ProxyUser = lue.ProxyUser;
            ProxyPassword = lue.ProxyPassword;
        }

        /// <summary>
        /// Enregistre les réglages.
        /// </summary>
        internal void SaveToFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Fichier));
            using (StreamWriter ecrivain = new StreamWriter(Fichier))
            {
                new XmlSerializer(typeof(EPOPClientConfiguration)).Serialize(ecrivain, this);
            }
        }
    }
}
