/*
 * Holds one CCAM act as raw text fields, filled by Rha.CreateActeCCAM from a 19-character slice of
 * an RHA line. None of the values is converted or validated.
 */
namespace Quatevia.Lotas.Domaine
{
    public class ActeCCAM
    {
        public string DelaiDepuisEntreeDansUM { get; set; }
        public string CodeCCAM { get; set; }
        public string ExtensionPMSI { get; set; }
        public string CodePhase { get; set; }
        public string CodeActivite { get; set; }
        public string ExtensionDocumentaire { get; set; }
        public string NombreRealisations { get; set; }
        public string DateValiditéDeActeCompatibleAvecSemaine { get; set; }
    }
}
