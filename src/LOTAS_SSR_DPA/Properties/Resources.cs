using System.Drawing;
using System.Resources;

namespace LOTAS.Properties
{
    /// <summary>
    /// Images de l'application (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("LOTAS.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap folder_view { get { return (Bitmap)resourceMan.GetObject("folder_view"); } }
        internal static Bitmap StopHS { get { return (Bitmap)resourceMan.GetObject("StopHS"); } }
        internal static Bitmap RepeatHS { get { return (Bitmap)resourceMan.GetObject("RepeatHS"); } }
        internal static Bitmap GoToNextHS { get { return (Bitmap)resourceMan.GetObject("GoToNextHS"); } }
    }
}
