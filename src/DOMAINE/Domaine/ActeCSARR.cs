/*
 * Holds one CSARR act as raw, untrimmed text fields. Rha.CreateActeCSARR fills every property from
 * consecutive positions of a 33-character slice. Counts and delays therefore stay strings and are
 * neither parsed nor checked here.
 */
namespace Quatevia.Lotas.Domaine
{
    public class ActeCSARR
    {
        public string CodePrincipal { get; set; }
        public string CodeSupplementaireAppareillage { get; set; }
        public string CodeModulateurLieu { get; set; }
        public string CodeModulateurPatientN1 { get; set; }
        public string CodeModulateurPatientN2 { get; set; }
        public string CodeIntervenant { get; set; }
        public string NombrePatientsEnActeIndividuelNonDedieOuCollectif { get; set; }
        public string NombreRealisations { get; set; }
        public string ActeCompatibleAvecSemaine { get; set; }
        public string DelaiDepuisEntreeDansUM { get; set; }
        public string NombreReelPatients { get; set; }
        public string NombreIntervenants { get; set; }
        public string ExtensionDocumentaire { get; set; }
    }
}
