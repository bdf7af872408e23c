// Remplace la bibliothèque Quatevia.LotasBase de l'éditeur (non publiée) : erreur tracée à sa création.
using System;

namespace Quatevia.LotasBase.Common
{
    /// <summary>
    /// Erreur LOTAS : sa création inscrit la méthode, le message et la pile dans la trace.
    /// </summary>
    public class LotasException : Exception
    {
        public LotasException(string message, string stackTrace, Exception inner, string methodName)
            : base(message, inner)
        {
            LogManager.trace("Erreur dans " + methodName + " : " + message + Environment.NewLine + stackTrace);
        }
    }
}
