// Remplace la bibliothèque Quatevia.LotasBase de l'éditeur (non publiée) : fichier de trace des traitements.
using System;
using System.Configuration;
using System.IO;

namespace Quatevia.LotasBase.Common
{
    /// <summary>
    /// Trace des traitements, écrite dans AppData + REP_FICHIERS + REP_LOG.
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// Nom du fichier de trace en cours (sans répertoire).
        /// </summary>
        public static string TraceFileName { get; private set; }

        /// <summary>
        /// Commence un nouveau fichier de trace.
        /// </summary>
        public static void ResetTrace()
        {
            TraceFileName = "trace_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".log";
            Directory.CreateDirectory(Repertoire);
            File.WriteAllText(CheminTrace(), string.Empty);
        }

        /// <summary>
        /// Ajoute une ligne datée à la trace.
        /// </summary>
        public static void trace(string texte)
        {
            if (TraceFileName == null)
            {
                ResetTrace();
            }
            File.AppendAllText(CheminTrace(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + texte + Environment.NewLine);
        }

        private static string Repertoire
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_FICHIERS"] + ConfigurationManager.AppSettings["REP_LOG"]; }
        }

        private static string CheminTrace()
        {
            return Path.Combine(Repertoire, TraceFileName);
        }
    }
}
