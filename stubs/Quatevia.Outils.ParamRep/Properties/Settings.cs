// Remplace la bibliothèque Quatevia.Outils.ParamRep de l'éditeur (non publiée) : répertoires conservés par utilisateur.
using System.Configuration;

namespace Quatevia.Outils.ParamRep.Properties
{
    /// <summary>
    /// Répertoires de travail et de sauvegarde, gardés d'une exécution à l'autre.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public string RepertoireTravail
        {
            get { return (string)this["RepertoireTravail"]; }
            set { this["RepertoireTravail"] = value; }
        }

        [UserScopedSetting]
        public string RepertoireSauvegarde
        {
            get { return (string)this["RepertoireSauvegarde"]; }
            set { this["RepertoireSauvegarde"] = value; }
        }
    }
}
