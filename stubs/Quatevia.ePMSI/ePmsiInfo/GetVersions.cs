// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : versions de logiciel autorisées par la plateforme.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Quatevia.ePMSI.ePmsiInfo
{
    public static class EnumParamEpmsi
    {
        public enum StatutEtab
        {
            NonDefini
        }

        public enum ChampPMSI
        {
            Lotas
        }
    }

    /// <summary>
    /// Une version publiée, par exemple « LOTAS SSR DPA 2.3.0.0 [1234] ».
    /// </summary>
    public class VersionLogiciel
    {
        public string VersionApplication { get; set; }
        public Version VersionCalc { get; set; }
        public string ID_Lot { get; set; }
    }

    /// <summary>
    /// Liste des versions que la plateforme autorise pour l'application, l'année et la période.
    /// </summary>
    public class GetVersions
    {
        public List<VersionLogiciel> ListeVersionsLogiciel { get; private set; }

        public GetVersions(string appliCible, EnumParamEpmsi.StatutEtab statut, EnumParamEpmsi.ChampPMSI champ, int annee, int periode)
        {
            EPOPClientConfiguration configuration = new EPOPClientConfiguration();
            configuration.LoadFromFile();
            string chemin = string.Format("/versions.do?application={0}&year={1}&period={2}&statut={3}&champ={4}", appliCible, annee, periode, statut, champ);
            ListeVersionsLogiciel = new List<VersionLogiciel>();
            using (WebResponse reponse = Plateforme.Requete(chemin, configuration).GetResponse())
            using (StreamReader lecteur = new StreamReader(reponse.GetResponseStream()))
            {
                string ligne;
                while ((ligne = lecteur.ReadLine()) != null)
                {
                    if (ligne.Trim().Length == 0)
                    {
                        continue;
                    }
                    string[] parties = ligne.Split('[');
                    ListeVersionsLogiciel.Add(new VersionLogiciel
                    {
                        VersionApplication = ligne.Trim(),
                        VersionCalc = new Version(Regex.Replace(parties[0], @"[^0-9.]", "")),
                        ID_Lot = parties.Length > 1 ? Regex.Replace(parties[1], @"[^0-9]", "") : string.Empty
                    });
                }
            }
        }
    }
}
