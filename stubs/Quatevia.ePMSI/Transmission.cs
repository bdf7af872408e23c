// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : envoi des archives à la plateforme.
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Quatevia.ePMSI
{
    /// <summary>
    /// Panier de fichiers à transmettre.
    /// </summary>
    public class Basket
    {
        internal List<string> Files { get; private set; }

        public Basket(string name)
        {
            Files = new List<string>();
        }

        public void AddFile(string chemin)
        {
            Files.Add(chemin);
        }
    }

    public static class ClientTransmitter
    {
        /// <summary>
        /// Envoie chaque fichier du panier à la plateforme ; lève une WebException si elle refuse.
        /// </summary>
        public static void TransmitBasket(Basket basket, EPOPClientConfiguration configuration)
        {
            foreach (string fichier in basket.Files)
            {
                HttpWebRequest requete = Plateforme.Requete("/transmission.do?fichier=" + WebUtility.UrlEncode(Path.GetFileName(fichier)), configuration);
                requete.Method = "POST";
                byte[] contenu = File.ReadAllBytes(fichier);
                using (Stream envoi = requete.GetRequestStream())
                {
                    envoi.Write(contenu, 0, contenu.Length);
                }
                requete.GetResponse().Close();
            }
        }
    }
}
