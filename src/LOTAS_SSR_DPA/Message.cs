namespace LOTAS
{
    /// <summary>
    /// Messages affichés à l'utilisateur.
    /// </summary>
    internal static class Message
    {
        public const string VERSION_INCORRECT = "La signature de l'application ne correspond pas à lotas.sig : l'installation a été modifiée. Signature calculée : ";
        public const string EXPORT_PARAM_OK = "Le paramétrage a été exporté dans le fichier {0}.";
        public const string EXPORT_PARAM_KO = "L'export du paramétrage a échoué.";
        public const string IMPORT_PARAM_OK = "Le paramétrage a été importé.";
        public const string IMPORT_PARAM_KO = "L'import du paramétrage a échoué : le fichier choisi n'est pas un export du paramétrage.";
        public const string NOT_AUTHORISATION = "Vous n'avez pas le droit d'écrire dans ce répertoire, veuillez en choisir un autre.";
        public const string PARAM_REP_OK = "Le paramétrage a été enregistré. L'application va se fermer.";
        public const string REMPLIR_IDENTIFICATION = "Veuillez saisir le numéro FINESS de l'établissement.";
    }
}
