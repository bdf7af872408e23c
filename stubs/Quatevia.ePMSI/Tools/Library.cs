// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : création du proxy.
using System.Net;

namespace Quatevia.ePMSI.Tools
{
    public static class Library
    {
        /// <summary>
        /// Proxy vers hôte:port, avec identifiants si demandé ; null sans proxy.
        /// </summary>
        public static IWebProxy CreateProxy(bool useProxy, string host, int port, bool useAutentification, string user, string password)
        {
            if (!useProxy)
            {
                return null;
            }
            WebProxy proxy = new WebProxy(host, port);
            if (useAutentification)
            {
                proxy.Credentials = new NetworkCredential(user, password);
            }
            return proxy;
        }
    }
}
