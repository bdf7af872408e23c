// Remplace la bibliothèque Quatevia.LotasBase de l'éditeur (non publiée) : statut de l'établissement.
namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Statut de financement de l'établissement.
    /// </summary>
    public enum Statut
    {
        DGF = 1,
        OQN = 2
    }
}
