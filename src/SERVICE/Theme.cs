namespace Quatevia.Lotas.Service
{
    /// <summary>
    /// Thème de l'indicateur transmis à QUALHAS.
    /// </summary>
    public enum Theme
    {
        /// <summary>
        /// Sole member, so default(Theme) is Agraf.
        /// </summary>
        Agraf
    }
}
