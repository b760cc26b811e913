using System.Drawing;

namespace GARROLIO.Properties
{
    /// <summary>
    /// The program's icon and button images. The originals are not in the repository: these are
    /// blank placeholders of the same kinds.
    /// </summary>
    internal static class Resources
    {
        private static Icon _garrolio;

        internal static Icon garrolio
        {
            get
            {
                if (_garrolio == null)
                    _garrolio = Icon.FromHandle(new Bitmap(32, 32).GetHicon());
                return _garrolio;
            }
        }

        internal static Bitmap stop { get { return new Bitmap(32, 32); } }
        internal static Bitmap save { get { return new Bitmap(32, 32); } }
        internal static Bitmap addnew { get { return new Bitmap(32, 32); } }
        internal static Bitmap edit { get { return new Bitmap(16, 16); } }
        internal static Bitmap excel { get { return new Bitmap(16, 16); } }
        internal static Bitmap refresh { get { return new Bitmap(16, 16); } }
        internal static Bitmap printer { get { return new Bitmap(32, 32); } }
    }
}
