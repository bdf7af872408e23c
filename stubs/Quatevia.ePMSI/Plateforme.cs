// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : requêtes vers la plateforme.
using System;
using System.Configuration;
using System.Net;
using Quatevia.ePMSI.Tools;

namespace Quatevia.ePMSI
{
    /// <summary>
    /// Requête vers l'adresse de la plateforme (appSetting URL_PLATEFORME), par le proxy configuré.
    /// </summary>
    internal static class Plateforme
    {
        internal static HttpWebRequest Requete(string chemin, EPOPClientConfiguration configuration)
        {
            HttpWebRequest requete = (HttpWebRequest)WebRequest.Create(new Uri(ConfigurationManager.AppSettings["URL_PLATEFORME"].TrimEnd('/') + chemin));
            if (configuration.UseProxy)
            {
                requete.Proxy = Library.CreateProxy(configuration.UseProxy, configuration.ProxyHost, configuration.ProxyPort,
                    configuration.UseProxyAutentification, configuration.ProxyUser, configuration.ProxyPassword);
            }
            return requete;
        }
    }
}
