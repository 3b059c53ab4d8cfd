using System.Drawing;

namespace lanleRa.Dynamics.GP.LibraryImport.Properties
{
    /// <summary>
    /// The wait window's images, as blank placeholders of the sizes it shows them at.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap progress_back => new Bitmap(474, 99);

        internal static Bitmap ajax_loader__1_ => new Bitmap(38, 36);
    }
}
