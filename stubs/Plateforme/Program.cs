// Stand-in de la plateforme nationale (e-PMSI / QUALHAS) : ce n'est pas la plateforme, seulement de quoi faire
// tourner LOTAS sur ce poste. Il sert le fichier DPA, la liste des versions et reçoit les archives transmises.
// Usage : mono Plateforme.exe <port> <répertoire de données>
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Plateforme
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = Convert.ToInt32(args[0]);
            string donnees = Path.GetFullPath(args[1]);
            HttpListener ecoute = new HttpListener();
            ecoute.Prefixes.Add("http://127.0.0.1:" + port + "/");
            ecoute.Start();
            Console.WriteLine("Plateforme (stand-in) sur http://127.0.0.1:" + port + "/, données : " + donnees);
            while (true)
            {
                HttpListenerContext contexte = ecoute.GetContext();
                try
                {
                    Repondre(contexte, donnees);
                }
                catch (Exception ex)
                {
                    Ecrire(contexte.Response, 500, ex.Message);
                }
            }
        }

        private static void Repondre(HttpListenerContext contexte, string donnees)
        {
            HttpListenerRequest requete = contexte.Request;
            Console.WriteLine(requete.HttpMethod + " " + requete.Url.PathAndQuery);
            var q = requete.QueryString;
            switch (requete.Url.AbsolutePath)
            {
                case "/findFileData.do":
                    // Fichier DPA des séjours tirés : dpa/<finess>.<année>.txt
                    string dpa = Path.Combine(donnees, "dpa", q["finess"] + "." + q["year"] + ".txt");
                    Ecrire(contexte.Response, 200, File.Exists(dpa) ? File.ReadAllText(dpa) : "Le fichier demandé n'existe pas pour le FINESS " + q["finess"]);
                    break;
                case "/versions.do":
                    // Versions autorisées : versions/<application>.<année>.<période>.txt, une version par ligne
                    string versions = Path.Combine(donnees, "versions", q["application"] + "." + q["year"] + "." + q["period"] + ".txt");
                    Ecrire(contexte.Response, 200, File.Exists(versions) ? File.ReadAllText(versions) : string.Empty);
                    break;
                case "/transmission.do":
                    MemoryStream archive = new MemoryStream();
                    requete.InputStream.CopyTo(archive);
                    if (requete.HttpMethod != "POST" || archive.Length == 0)
                    {
                        Ecrire(contexte.Response, 400, "Archive vide refusée");
                        break;
                    }
                    string recus = Path.Combine(donnees, "recus");
                    Directory.CreateDirectory(recus);
                    File.WriteAllBytes(Path.Combine(recus, Path.GetFileName(q["fichier"])), archive.ToArray());
                    Ecrire(contexte.Response, 200, "Accusé de réception : " + q["fichier"] + " (" + archive.Length + " octets)");
                    break;
                default:
                    Ecrire(contexte.Response, 404, "Page inconnue");
                    break;
            }
        }

        private static void Ecrire(HttpListenerResponse reponse, int statut, string texte)
        {
            byte[] contenu = Encoding.UTF8.GetBytes(texte);
            reponse.StatusCode = statut;
            reponse.ContentType = "text/plain; charset=utf-8";
            reponse.OutputStream.Write(contenu, 0, contenu.Length);
            reponse.Close();
        }
    }
}
