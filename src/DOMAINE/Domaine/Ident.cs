/*
 * Plain holder pairing a Finess string with a StatutEtablissement string.
 */
namespace Quatevia.Lotas.Domaine
{
    public class Ident
    {
        public string Finess { get; set; }
        public string StatutEtablissement { get; set; }
    }
}
