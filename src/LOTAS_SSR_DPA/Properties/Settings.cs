using System.Configuration;

namespace LOTAS.Properties
{
    /// <summary>
    /// Saisies de l'utilisateur, gardées d'une exécution à l'autre.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FINESS
        {
            get { return (string)this["FINESS"]; }
            set { this["FINESS"] = value; }
        }

        /// <summary>
        /// 1 : DGF, 2 : OQN.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int Statut
        {
            get { return (int)this["Statut"]; }
            set { this["Statut"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseDefaultDir
        {
            get { return (bool)this["UseDefaultDir"]; }
            set { this["UseDefaultDir"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RepSauvAnonymiser
        {
            get { return (string)this["RepSauvAnonymiser"]; }
            set { this["RepSauvAnonymiser"] = value; }
        }
    }
}
